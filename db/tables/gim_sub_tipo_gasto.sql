-- dbo.gim_sub_tipo_gasto: mapped by gim_sub_tipo_gasto (001_NorriVoCore/src/DAL/Conexion.cs)
CREATE TABLE [dbo].[gim_sub_tipo_gasto] (
    [subtg_codigo] INT NOT NULL,
    [subtg_descripcion] VARCHAR(MAX) NULL,
    [subtg_tg_codigo] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [subtg_tipo_gasto] VARCHAR(50) NULL,
    [subtg_exg_proveedor] BIT NULL,
    CONSTRAINT [PK_gim_sub_tipo_gasto] PRIMARY KEY ([subtg_codigo], [cdgimnasio])
);
GO
