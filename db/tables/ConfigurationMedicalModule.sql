-- dbo.ConfigurationMedicalModule: mapped by ConfigurationMedicalModule (001_NorriVoCore/src/DAL/ConfigurationMedicalModule.cs)
CREATE TABLE [dbo].[ConfigurationMedicalModule] (
    [ConfigurationMedicalModuleID] INT IDENTITY(1,1) NOT NULL,
    [ModuleID] INT NOT NULL,
    [SectionID] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [Type] INT NOT NULL,
    [RootID] INT NULL,
    [DateCreation] DATETIME NOT NULL,
    [UserCreation] VARCHAR(MAX) NOT NULL,
    [DateModify] DATETIME NULL,
    [UserModify] VARCHAR(MAX) NULL,
    [State] BIT NOT NULL,
    [Mandatory] BIT NOT NULL,
    [Order] INT NOT NULL,
    CONSTRAINT [PK_ConfigurationMedicalModule] PRIMARY KEY ([ConfigurationMedicalModuleID])
);
GO
