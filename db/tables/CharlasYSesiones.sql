-- dbo.CharlasYSesiones: mapped by CharlasYSesiones (001_NorriVoCore/src/DAL/CharlasYSesiones.cs)
CREATE TABLE [dbo].[CharlasYSesiones] (
    [cdgimnasio] INT NULL,
    [Descripcion] NVARCHAR(MAX) NULL,
    [Duracion] INT NULL,
    [Estado] BIT NULL,
    [FechaCreacion] DATETIME NULL,
    [Foto] VARBINARY(MAX) NULL,
    [Id] INT IDENTITY(1,1) NOT NULL,
    [LinkRecurso] NVARCHAR(MAX) NULL,
    [Nombre] NVARCHAR(MAX) NULL,
    [Orden] INT NULL,
    [Tipo] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_CharlasYSesiones] PRIMARY KEY ([Id])
);
GO
