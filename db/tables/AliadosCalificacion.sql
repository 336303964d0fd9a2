-- dbo.AliadosCalificacion: mapped by AliadosCalificacion (001_NorriVoCore/src/DAL/AliadosCalificacion.cs)
CREATE TABLE [dbo].[AliadosCalificacion] (
    [Calificacion] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [Comentarios] NVARCHAR(MAX) NULL,
    [FechaCreacion] DATETIME NOT NULL,
    [IdAliado] INT NULL,
    [IdentificacionCliente] NVARCHAR(MAX) NULL,
    [IdSucursal] INT NULL,
    [Tipo] NVARCHAR(MAX) NULL
);
GO
