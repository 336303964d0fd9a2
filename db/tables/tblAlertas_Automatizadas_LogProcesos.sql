-- dbo.tblAlertas_Automatizadas_LogProcesos: mapped by tblAlertas_Automatizadas_LogProcesos (001_NorriVoCore/src/DAL/tblAlertas_Automatizadas_LogProcesos.cs)
CREATE TABLE [dbo].[tblAlertas_Automatizadas_LogProcesos] (
    [log_intId] INT IDENTITY(1,1) NOT NULL,
    [log_dtmDateLog] DATETIME NULL,
    [log_strProcess] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    [servicio] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblAlertas_Automatizadas_LogProcesos] PRIMARY KEY ([log_intId])
);
GO
