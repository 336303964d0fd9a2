-- dbo.gim_grupoFamiliar: mapped by gim_grupoFamiliar (001_NorriVoCore/src/DAL/GimDataContext.cs)
CREATE TABLE [dbo].[gim_grupoFamiliar] (
    [gim_gf_IDgrupo] INT NOT NULL,
    [gim_gf_IDCliente] VARCHAR(50) NOT NULL,
    [gim_gf_fechamodificado] DATETIME NULL,
    [gim_modificado] INT NULL,
    [intId] INT IDENTITY(1,1) NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [gim_gf_estado] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NULL,
    CONSTRAINT [PK_gim_grupoFamiliar] PRIMARY KEY ([intId])
);
GO
