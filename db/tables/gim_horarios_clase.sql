-- dbo.gim_horarios_clase: mapped by gim_horarios_clase (001_NorriVoCore/src/DAL/GimDataContext.cs)
CREATE TABLE [dbo].[gim_horarios_clase] (
    [cdhorario_clase] INT IDENTITY(1,1) NOT NULL,
    [cdclase] INT NOT NULL,
    [hora] DATETIME NOT NULL,
    [hora_fin] DATETIME NOT NULL,
    [dia] VARCHAR(50) NOT NULL,
    [fecha_inicio] DATETIME NULL,
    [fecha_fin] DATETIME NULL,
    [profesor] VARCHAR(100) NOT NULL,
    [estado] VARCHAR(50) NULL,
    [cupo] INT NOT NULL,
    [hor_modificado] INT NOT NULL,
    [sede] INT NULL,
    [salon] INT NULL,
    [clase_dia_hora] VARCHAR(100) NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_horarios_clase] PRIMARY KEY ([cdhorario_clase], [cdgimnasio])
);
GO
