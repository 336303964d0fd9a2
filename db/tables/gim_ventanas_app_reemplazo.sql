-- dbo.gim_ventanas_app_reemplazo: mapped by gim_ventanas_app_reemplazo (001_NorriVoCore/src/DAL/gim_ventanas_app_reemplazo.cs)
CREATE TABLE [dbo].[gim_ventanas_app_reemplazo] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [fkNombreVentana] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [nombreEsp] VARCHAR(200) NULL,
    [nombreIng] VARCHAR(200) NULL,
    [estado] BIT NULL,
    [fecha] DATETIME NULL,
    CONSTRAINT [PK_gim_ventanas_app_reemplazo] PRIMARY KEY ([id])
);
GO
