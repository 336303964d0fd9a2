-- dbo.gim_names_ventanas_app: mapped by gim_names_ventanas_app (001_NorriVoCore/src/DAL/gim_names_ventanas_app.cs)
CREATE TABLE [dbo].[gim_names_ventanas_app] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [nombre_ventana] VARCHAR(200) NULL,
    [fecha] DATETIME NULL,
    CONSTRAINT [PK_gim_names_ventanas_app] PRIMARY KEY ([id])
);
GO
