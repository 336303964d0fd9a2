-- dbo.gim_cupo_horario: mapped by gim_cupo_horario (001_NorriVoCore/src/DAL/gim_cupo_horario.designer.cs)
CREATE TABLE [dbo].[gim_cupo_horario] (
    [cdcupo_horario] INT NOT NULL,
    [cdhorario_clase] INT NOT NULL,
    [cupo] INT NOT NULL,
    [fecha_horario] DATETIME NOT NULL,
    [cup_modificado] INT NOT NULL
);
GO
