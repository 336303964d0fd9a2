-- dbo.LogConfigurationMedicalModule: mapped by LogConfigurationMedicalModule (001_NorriVoCore/src/DAL/LogConfigurationMedicalModule.cs)
CREATE TABLE [dbo].[LogConfigurationMedicalModule] (
    [LogID] INT IDENTITY(1,1) NOT NULL,
    [Action] VARCHAR(MAX) NULL,
    [ConfigurationMedicalModuleID] INT NOT NULL,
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
    CONSTRAINT [PK_LogConfigurationMedicalModule] PRIMARY KEY ([LogID])
);
GO
