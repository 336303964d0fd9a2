-- dbo.gim_bloqueo_citas: mapped by gim_bloqueo_citas (001_NorriVoCore/src/DAL/gim_bloqueo_citas.cs)
CREATE TABLE [dbo].[gim_bloqueo_citas] (
    [bitbloqueardiasdef] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [dias_bloqueo] INT NOT NULL,
    [especialidad] INT NOT NULL,
    [estado] BIT NOT NULL,
    [fecha] DATETIME NOT NULL,
    [fecha_bloqueo] DATETIME NULL,
    [id] INT IDENTITY(1,1) NOT NULL,
    [idcita] INT NOT NULL,
    [identidicacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_bloqueo_citas] PRIMARY KEY ([id])
);
GO
