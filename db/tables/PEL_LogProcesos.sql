-- dbo.PEL_LogProcesos: mapped by PEL_LogProcesos (001_NorriVoCore/src/DAL/CoreWCFDTO.designer.cs)
CREATE TABLE [dbo].[PEL_LogProcesos] (
    [log_intId] INT IDENTITY(1,1) NOT NULL,
    [log_dtmDateLog] DATETIME NOT NULL,
    [log_strProcess] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_PEL_LogProcesos] PRIMARY KEY ([log_intId])
);
GO
