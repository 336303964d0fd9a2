-- dbo.gim_pago_creditos: mapped by gim_pago_creditos (001_NorriVoCore/src/DAL/gim_pago_creditos.cs)
CREATE TABLE [dbo].[gim_pago_creditos] (
    [Pag_numero] INT NOT NULL,
    [Pag_fecha] SMALLDATETIME NULL,
    [pag_valor] FLOAT NULL,
    [pag_usuario] FLOAT NULL,
    [pag_sede] INT NULL,
    [pag_forma_pago] INT NULL,
    [pag_sucursal] INT NOT NULL,
    [pag_modificado] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_pago_creditos] PRIMARY KEY ([Pag_numero], [pag_sucursal], [cdgimnasio])
);
GO
