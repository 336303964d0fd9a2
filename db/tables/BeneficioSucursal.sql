-- dbo.BeneficioSucursal: mapped by BeneficioSucursal (001_NorriVoCore/src/DAL/BeneficioSucursal.cs)
CREATE TABLE [dbo].[BeneficioSucursal] (
    [cdgimansio] INT NOT NULL,
    [IdBeneficio] INT NOT NULL,
    [IdSucursal] INT NOT NULL,
    CONSTRAINT [PK_BeneficioSucursal] PRIMARY KEY ([cdgimansio], [IdBeneficio], [IdSucursal])
);
GO
