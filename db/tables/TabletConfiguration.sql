-- dbo.TabletConfiguration: mapped by TabletConfiguration (001_NorriVoCore/src/DAL/gymManager_mpMaestro.designer.cs)
CREATE TABLE [dbo].[TabletConfiguration] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NULL,
    [branchId] INT NULL,
    [formId] INT NULL,
    [tabletId] INT NULL,
    CONSTRAINT [PK_TabletConfiguration] PRIMARY KEY ([id])
);
GO
