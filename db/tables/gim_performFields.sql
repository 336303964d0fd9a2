-- dbo.gim_performFields: mapped by gim_performFields (001_NorriVoCore/src/DAL/DAL.cs)
CREATE TABLE [dbo].[gim_performFields] (
    [PK_performFieldId] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(150) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [sectionId] INT NULL,
    [subSectionId] INT NULL,
    [state] BIT NULL,
    [SpeciallityId] INT NULL,
    [mandatory] BIT NULL,
    [textArea] BIT NULL,
    [tooltip] VARCHAR(300) NULL,
    [sectionName] VARCHAR(300) NULL,
    [subSectionName] VARCHAR(300) NULL,
    CONSTRAINT [PK_gim_performFields] PRIMARY KEY ([PK_performFieldId], [cdgimnasio])
);
GO
