-- dbo.gim_cambio_sucursal: mapped by gim_cambio_sucursal (001_NorriVoCore/src/DAL/AllenorCore.cs)
CREATE TABLE [dbo].[gim_cambio_sucursal] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [identification] VARCHAR(MAX) NOT NULL,
    [previous_branch] INT NOT NULL,
    [new_branch] INT NOT NULL,
    [invoice] INT NOT NULL,
    [dian] INT NOT NULL,
    [branch] INT NOT NULL,
    [fecha] DATETIME NULL,
    [modified_user] VARCHAR(100) NULL,
    CONSTRAINT [PK_gim_cambio_sucursal] PRIMARY KEY ([id])
);
GO
