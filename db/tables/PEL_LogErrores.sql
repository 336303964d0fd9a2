-- dbo.PEL_LogErrores: mapped by PEL_LogErrores (001_NorriVoCore/src/DAL/CoreWCFDTO.designer.cs)
CREATE TABLE [dbo].[PEL_LogErrores] (
    [log_intId] INT IDENTITY(1,1) NOT NULL,
    [log_dtmDateLog] DATETIME NOT NULL,
    [log_strError] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_PEL_LogErrores] PRIMARY KEY ([log_intId])
);
GO
