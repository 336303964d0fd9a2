-- dbo.gim_zonas_horarias: mapped by gim_zonas_horarias (001_NorriVoCore/src/DAL/gim_zonas_horarias.cs)
CREATE TABLE [dbo].[gim_zonas_horarias] (
    [codigo] INT NOT NULL,
    [Zona] VARCHAR(MAX) NULL,
    [Lugar] VARCHAR(MAX) NULL,
    [bitEstado] BIT NULL,
    [Fecha] DATETIME NULL,
    CONSTRAINT [PK_gim_zonas_horarias] PRIMARY KEY ([codigo])
);
GO
