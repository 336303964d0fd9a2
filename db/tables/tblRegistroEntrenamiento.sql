-- dbo.tblRegistroEntrenamiento: mapped by tblRegistroEntrenamiento (001_NorriVoCore/src/DAL/AlleNor_DatosDataContext.designer.cs)
CREATE TABLE [dbo].[tblRegistroEntrenamiento] (
    [intpkIdRegistroEnt] INT IDENTITY(1,1) NOT NULL,
    [strIdentificacionClienteReg] NVARCHAR(50) NOT NULL,
    [cdGimnasio] INT NOT NULL,
    [intfkRutina] INT NOT NULL,
    [intFKEjercicio] INT NOT NULL,
    [intNumeroSemana] INT NOT NULL,
    [intDia] INT NOT NULL,
    [dtmFecha] DATETIME NOT NULL,
    [intTiempo] INT NOT NULL,
    [intPeso] INT NOT NULL,
    [intDistancia] INT NOT NULL,
    [intRepeticiones] INT NOT NULL,
    CONSTRAINT [PK_tblRegistroEntrenamiento] PRIMARY KEY ([intpkIdRegistroEnt])
);
GO
