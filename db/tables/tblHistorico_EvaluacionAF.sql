-- dbo.tblHistorico_EvaluacionAF: mapped by tblHistorico_EvaluacionAF (001_NorriVoCore/src/DAL/tblHistorico_EvaluacionAF.cs)
CREATE TABLE [dbo].[tblHistorico_EvaluacionAF] (
    [intPkIdEvaluacion] INT IDENTITY(1,1) NOT NULL,
    [strIdPersona] VARCHAR(MAX) NOT NULL,
    [intIdConsulta] INT NOT NULL,
    [intFkIdActividad] INT NOT NULL,
    [intEdad] INT NOT NULL,
    [intRepeticiones] INT NOT NULL,
    [intFkIdResultadoEvaluacion] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tblHistorico_EvaluacionAF] PRIMARY KEY ([intPkIdEvaluacion])
);
GO
