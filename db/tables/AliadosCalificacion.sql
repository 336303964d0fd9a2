-- dbo.AliadosCalificacion: mapped by AliadosCalificacion (001_NorriVoCore/src/DAL/AliadosCalificacion.cs)
CREATE TABLE [dbo].[AliadosCalificacion] (
    [Calificacion] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [Comentarios] NVARCHAR(MAX) NULL,
    [FechaCreacion] DATETIME NOT NULL,
    [IdAliado] INT NULL,
    [IdentificacionCliente] NVARCHAR(100) NOT NULL,
    [IdSucursal] INT NULL,
    [Tipo] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_AliadosCalificacion] PRIMARY KEY ([cdgimnasio], [FechaCreacion], [IdentificacionCliente])
);
GO
