-- dbo.ErrorLog: mapped by ErrorLog (001_NorriVoCore/src/DAL/ErrorLog.cs)
CREATE TABLE [dbo].[ErrorLog] (
    [ErrorLogID] INT IDENTITY(1,1) NOT NULL,
    [ErrorDate] DATETIME NULL,
    [ErrorMsg] VARCHAR(MAX) NULL,
    [ErrorNumber] INT NULL,
    [ErrorProc] NVARCHAR(128) NULL,
    [ErrorLine] INT NULL
);
GO
