-- dbo.TMPTBLRUTINAEJERCICIOCLIENT28_2: mapped by TMPTBLRUTINAEJERCICIOCLIENT28_2 (001_NorriVoCore/src/DAL/TMPTBLRUTINAEJERCICIOCLIENT28_2.cs)
CREATE TABLE [dbo].[TMPTBLRUTINAEJERCICIOCLIENT28_2] (
    [intPKRutinaEjercicio] INT IDENTITY(1,1) NOT NULL,
    [intFKRutina] INT NOT NULL,
    [intFKEjercicio] INT NOT NULL,
    [intFKTipoEjercicio] INT NOT NULL,
    [intEmpresa] INT NULL,
    [intDia] INT NOT NULL,
    [intSecuencia] INT NOT NULL,
    [intCircuito] INT NOT NULL,
    [intTiempo] INT NULL,
    [strIntensidad] VARCHAR(255) NULL,
    [intPulso] VARCHAR(50) NULL,
    [intSeries] INT NULL,
    [intRepeticiones] INT NULL,
    [intCarga] VARCHAR(50) NULL,
    [floPeso] FLOAT NULL,
    [intVelocidad] INT NULL,
    [intDescanso] INT NULL
);
GO
