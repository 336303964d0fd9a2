-- dbo.gim_OtrosMaestros: mapped by gim_OtrosMaestros (001_NorriVoCore/src/DAL/gim_OtrosMaestros.cs)
CREATE TABLE [dbo].[gim_OtrosMaestros] (
    [otro_intIdOtros] INT IDENTITY(1,1) NOT NULL,
    [otro_strTablaMaestro] NVARCHAR(50) NOT NULL,
    [otro_FKintCodigoMestro] INT NOT NULL,
    [otro_FKstrIdentificacion] NVARCHAR(15) NOT NULL,
    [otro_strDescipcion] NVARCHAR(50) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_OtrosMaestros] PRIMARY KEY ([otro_intIdOtros])
);
GO
