-- dbo.gim_clases_cupo: mapped by gim_clases_cupo (001_NorriVoCore/src/DAL/gimnasio.designer.cs)
CREATE TABLE [dbo].[gim_clases_cupo] (
    [cdhorario_clase] INT NOT NULL,
    [cdclase] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [fecha_clase] DATETIME NULL,
    [cupo] INT NULL
);
GO
