-- dbo.gim_grupoFamiliar_Maestro: mapped by gim_grupoFamiliar_Maestro (001_NorriVoCore/src/DAL/GimDataContext.cs)
CREATE TABLE [dbo].[gim_grupoFamiliar_Maestro] (
    [gim_gf_pk_IDgrupo] INT NOT NULL,
    [gim_gf_bitControlIngreso] BIT NULL,
    [gim_gf_intNumlIngresos] INT NULL,
    [gim_gf_fechamodificado] DATETIME NULL,
    [gim_modificado] INT NULL,
    [intId] INT IDENTITY(1,1) NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_gim_grupoFamiliar_Maestro] PRIMARY KEY ([intId])
);
GO
