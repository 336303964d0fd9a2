-- dbo.LogApiPAYU: mapped by LogApiPAYU (001_NorriVoCore/src/DAL/LogApiPAYU.cs)
CREATE TABLE [dbo].[LogApiPAYU] (
    [LogApiPAYUID] INT IDENTITY(1,1) NOT NULL,
    [ResponseApi] VARCHAR(MAX) NULL,
    [ResponseConvertion] VARCHAR(MAX) NULL,
    [Method] VARCHAR(MAX) NULL,
    [Reference] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_LogApiPAYU] PRIMARY KEY ([LogApiPAYUID])
);
GO
