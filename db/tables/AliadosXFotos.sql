-- dbo.AliadosXFotos: mapped by AliadosXFotos (001_NorriVoCore/src/DAL/AliadosXFotos.cs)
CREATE TABLE [dbo].[AliadosXFotos] (
    [IdAliado] INT NOT NULL,
    [Imagen] VARBINARY(MAX) NULL
);
GO
