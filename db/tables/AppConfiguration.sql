-- dbo.AppConfiguration: mapped by AppConfiguration (001_NorriVoCore/src/DAL/AppConfiguration.cs)
CREATE TABLE [dbo].[AppConfiguration] (
    [bitRedirectAutoregisterWithoutAcademiaVirtual] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [hideObjectives] BIT NULL,
    [imgAliancesCard] VARBINARY(MAX) NULL,
    [imgToReplaceObjectives] VARBINARY(MAX) NULL,
    [showModuleAcademy] BIT NULL,
    [showModuleAliances] BIT NULL,
    [showModuleClasses] BIT NULL,
    [showModuleHealth] BIT NULL,
    [showModuleTrainer] BIT NULL,
    [textModuleAcademy] NVARCHAR(MAX) NULL,
    [textModuleAliances] NVARCHAR(MAX) NULL,
    [textModuleClasses] NVARCHAR(MAX) NULL,
    [textModuleHealth] NVARCHAR(MAX) NULL,
    [textModuleTrainer] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_AppConfiguration] PRIMARY KEY ([cdgimnasio])
);
GO
