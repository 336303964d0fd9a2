-- dbo.tmpConsolidadoCorrigeEjercicios: mapped by tmpConsolidadoCorrigeEjercicios (001_NorriVoCore/src/DAL/tmpConsolidadoCorrigeEjercicios.cs)
CREATE TABLE [dbo].[tmpConsolidadoCorrigeEjercicios] (
    [agrupador] INT NULL,
    [Ejercicio] VARCHAR(100) NULL,
    [Correcto] VARCHAR(50) NULL,
    [IDActual] INT NULL,
    [IDCorrecto] INT NULL,
    [GYM] INT NULL
);
GO
