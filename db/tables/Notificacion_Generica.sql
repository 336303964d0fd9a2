-- dbo.Notificacion_Generica: mapped by Notificacion_Generica (001_NorriVoCore/src/DAL/AllenorBDControlClasesDataClasses.designer.cs)
CREATE TABLE [dbo].[Notificacion_Generica] (
    [PileID] INT IDENTITY(1,1) NOT NULL,
    [CustomerID] NVARCHAR(MAX) NULL,
    [CustomerName] NVARCHAR(MAX) NULL,
    [Receptor] NVARCHAR(200) NULL,
    [CustomerTelephone] NVARCHAR(200) NULL,
    [cdgimnasio] INT NOT NULL,
    [DateStartPlan] DATETIME NOT NULL,
    [DateEndPlan] DATETIME NOT NULL,
    [CreationDate] DATETIME NOT NULL,
    [CreationUser] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_Notificacion_Generica] PRIMARY KEY ([PileID])
);
GO
