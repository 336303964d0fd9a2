-- dbo.gim_CampañaReferidos: mapped by gim_CampañaReferidos (001_NorriVoCore/src/DAL/NorriVoCoreDAL.designer.cs)
CREATE TABLE [dbo].[gim_CampañaReferidos] (
    [cref_intIdCampaña] INT IDENTITY(1,1) NOT NULL,
    [cref_strDescripcion] NVARCHAR(50) NOT NULL,
    [cref_dtmFechaInicio] DATETIME NOT NULL,
    [cref_dtmFechaFinal] DATETIME NOT NULL,
    [cref_intNumeroDias] INT NOT NULL,
    [cref_bitActivo] BIT NOT NULL,
    [cref_intIdSucursal] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_Campa_aReferidos] PRIMARY KEY ([cref_intIdCampaña])
);
GO
