-- dbo.tblEncuestaObjetivo: mapped by tblEncuestaObjetivo (001_NorriVoCore/src/DAL/AlleNorLinqDataBase.Designer.cs)
CREATE TABLE [dbo].[tblEncuestaObjetivo] (
    [intPkEncuestaObjetivo] INT IDENTITY(1,1) NOT NULL,
    [intFkEncuesta] INT NOT NULL,
    [intFkObjetivo] INT NOT NULL,
    CONSTRAINT [PK_tblEncuestaObjetivo] PRIMARY KEY ([intPkEncuestaObjetivo])
);
GO
