-- dbo.ErroresPAYU: mapped by ErroresPAYU (001_NorriVoCore/src/DAL/ErroresPAYU.cs)
CREATE TABLE [dbo].[ErroresPAYU] (
    [ErrorID] INT IDENTITY(1,1) NOT NULL,
    [Code] VARCHAR(MAX) NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ErroresPAYU] PRIMARY KEY ([ErrorID])
);
GO
