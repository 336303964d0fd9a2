-- dbo.CUP: mapped by CUP (001_NorriVoCore/src/DAL/CUP.cs)
CREATE TABLE [dbo].[CUP] (
    [CUPID] INT IDENTITY(1,1) NOT NULL,
    [Code] VARCHAR(MAX) NOT NULL,
    [ModuleID] INT NOT NULL,
    [TypeConsultationID] INT NOT NULL,
    CONSTRAINT [PK_CUP] PRIMARY KEY ([CUPID])
);
GO
