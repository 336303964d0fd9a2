-- dbo.AliadosCategoria: mapped by AliadosCategoria (001_NorriVoCore/src/DAL/AliadosCategoria.cs)
CREATE TABLE [dbo].[AliadosCategoria] (
    [cdgimnasio] INT NULL,
    [Estado] BIT NULL,
    [FechaCreacion] DATETIME NULL,
    [IconoSVG] VARBINARY(MAX) NULL,
    [Id] INT IDENTITY(1,1) NOT NULL,
    [ImagenFondo] VARBINARY(MAX) NULL,
    [Nombre] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_AliadosCategoria] PRIMARY KEY ([Id])
);
GO
