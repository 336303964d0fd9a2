-- dbo.ClinicHistoryFile: mapped by ClinicHistoryFile (001_NorriVoCore/src/DAL/ClinicHistoryFile.cs)
CREATE TABLE [dbo].[ClinicHistoryFile] (
    [ClinicHistoryFileID] INT IDENTITY(1,1) NOT NULL,
    [ClinicHistoryID] INT NOT NULL,
    [File] VARBINARY(MAX) NULL,
    [Name] NVARCHAR(MAX) NULL,
    [Type] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ClinicHistoryFile] PRIMARY KEY ([ClinicHistoryFileID])
);
GO
