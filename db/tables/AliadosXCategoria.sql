-- dbo.AliadosXCategoria: mapped by AliadosXCategoria (001_NorriVoCore/src/DAL/AliadosXCategoria.cs)
CREATE TABLE [dbo].[AliadosXCategoria] (
    [IdAliado] INT NOT NULL,
    [IdCategoria] INT NOT NULL,
    CONSTRAINT [PK_AliadosXCategoria] PRIMARY KEY ([IdAliado], [IdCategoria])
);
GO
