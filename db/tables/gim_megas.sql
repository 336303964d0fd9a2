-- dbo.gim_megas: mapped by gim_megas (001_NorriVoCore/src/DAL/gim_megas.cs)
CREATE TABLE [dbo].[gim_megas] (
    [intmeg_Fknumero_transaccion] INT NOT NULL,
    [intmeg_puntos] INT NOT NULL,
    [strmeg_tipotrasaccion] NVARCHAR(50) NOT NULL,
    [datmeg_fecha_compra] DATETIME NOT NULL,
    [bitmeg_modificado] BIT NULL,
    [intmeg_sucursal_transaccion] INT NOT NULL,
    [intmeg_identifi_cliente] VARCHAR(15) NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_megas] PRIMARY KEY ([intmeg_Fknumero_transaccion], [cdgimnasio])
);
GO
