-- dbo.gim_proveedores: mapped by gim_proveedores (001_NorriVoCore/src/DAL/PERSONALDataClasses.cs)
CREATE TABLE [dbo].[gim_proveedores] (
    [pro_codigo] INT NOT NULL,
    [pro_descripcion] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_proveedores] PRIMARY KEY ([pro_codigo], [cdgimnasio])
);
GO
