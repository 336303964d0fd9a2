-- dbo.tblResultadoEvaluacion: mapped by tblResultadoEvaluacion (001_NorriVoCore/src/DAL/tblResultadoEvaluacion.designer.cs)
CREATE TABLE [dbo].[tblResultadoEvaluacion] (
    [intPkIdResultadoEvaluacion] INT IDENTITY(1,1) NOT NULL,
    [strDescipcion] VARCHAR(MAX) NOT NULL,
    [bitEstado] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_tblResultadoEvaluacion] PRIMARY KEY ([intPkIdResultadoEvaluacion])
);
GO
