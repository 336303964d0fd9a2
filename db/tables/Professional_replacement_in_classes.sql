-- dbo.Professional_replacement_in_classes: mapped by Professional_replacement_in_classes (001_NorriVoCore/src/DAL/DataAccess.designer.cs)
CREATE TABLE [dbo].[Professional_replacement_in_classes] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdhorario_clase] INT NOT NULL,
    [cdclase] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [sucursal] INT NULL,
    [hora] DATETIME NOT NULL,
    [hora_fin] DATETIME NOT NULL,
    [dia] VARCHAR(50) NOT NULL,
    [fecha_inicio] DATETIME NULL,
    [fecha_fin] DATETIME NULL,
    [profesor] VARCHAR(100) NOT NULL,
    [estado] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    CONSTRAINT [PK_Professional_replacement_in_classes] PRIMARY KEY ([id])
);
GO
