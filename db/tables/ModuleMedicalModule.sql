-- dbo.ModuleMedicalModule: mapped by ModuleMedicalModule (001_NorriVoCore/src/DAL/AllenorBDControlClasesDataClasses.designer.cs)
CREATE TABLE [dbo].[ModuleMedicalModule] (
    [ModuleID] INT NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_ModuleMedicalModule] PRIMARY KEY ([ModuleID])
);
GO
