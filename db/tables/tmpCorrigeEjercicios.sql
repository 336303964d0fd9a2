-- dbo.tmpCorrigeEjercicios: mapped by tmpCorrigeEjercicios (001_NorriVoCore/src/DAL/tmpCorrigeEjercicios.cs)
CREATE TABLE [dbo].[tmpCorrigeEjercicios] (
    [agrupador] INT NULL,
    [Ejercicio] VARCHAR(100) NULL,
    [Correcto] VARCHAR(50) NULL,
    [IDActual] INT NULL,
    [IDCorrecto] INT NULL
);
GO
