-- dbo.Beneficios: mapped by Beneficios (001_NorriVoCore/src/DAL/Beneficios.cs)
CREATE TABLE [dbo].[Beneficios] (
    [aplicaPlan] BIT NOT NULL,
    [aplicaSede] BIT NOT NULL,
    [ben_dtmCreatedDate] DATETIME NOT NULL,
    [ben_dtmModifiedDate] DATETIME NOT NULL,
    [ben_strCreatedUser] NVARCHAR(MAX) NULL,
    [ben_strModifiedUser] NVARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    [Descripcion] NVARCHAR(MAX) NULL,
    [estado] BIT NOT NULL,
    [Id] INT NOT NULL,
    CONSTRAINT [PK_Beneficios] PRIMARY KEY ([Id])
);
GO
