-- dbo.TokenApp: mapped by TokenApp (001_NorriVoCore/src/DAL/DAL.cs)
CREATE TABLE [dbo].[TokenApp] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [IDClient] VARCHAR(50) NULL,
    [TOKEN] VARCHAR(MAX) NULL,
    [estado] BIT NULL,
    [fecha] DATETIME NULL,
    CONSTRAINT [PK_TokenApp] PRIMARY KEY ([id])
);
GO
