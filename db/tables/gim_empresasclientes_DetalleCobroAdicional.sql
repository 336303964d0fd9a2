-- dbo.gim_empresasclientes_DetalleCobroAdicional: mapped by gim_empresasclientes_DetalleCobroAdicional (001_NorriVoCore/src/DAL/DataClasses1.DebitAccountsAndDetails.cs)
CREATE TABLE [dbo].[gim_empresasclientes_DetalleCobroAdicional] (
    [FKstrNit] VARCHAR(50) NOT NULL,
    [FKcodigoCobro] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FechaCreacion] DATETIME NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_empresasclientes_DetalleCobroAdicional] PRIMARY KEY ([FKstrNit], [FKcodigoCobro], [cdgimnasio])
);
GO
