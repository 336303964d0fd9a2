-- dbo.gim_companyResponsabilities: mapped by gim_companyResponsabilities (001_NorriVoCore/src/DAL/Allenor_dbDataContext.designer.cs)
CREATE TABLE [dbo].[gim_companyResponsabilities] (
    [PK_responsabilityId] INT IDENTITY(1,1) NOT NULL,
    [code] VARCHAR(30) NULL,
    [country] VARCHAR(MAX) NULL,
    [description] VARCHAR(MAX) NOT NULL,
    [technologicalSuplierId] INT NOT NULL
);
GO
