-- dbo.gim_planes_sucursal_ingreso: mapped by gim_planes_sucursal_ingreso (001_NorriVoCore/src/DAL/gim_planes_sucursal_ingreso.designer.cs)
CREATE TABLE [dbo].[gim_planes_sucursal_ingreso] (
    [sucing_intfkCodigoPlan] INT NOT NULL,
    [sucing_intfkSucursalVender] INT NOT NULL,
    [sucing_intfkSucursalEntrar] INT NOT NULL,
    [sucing_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [Zonas] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_planes_sucursal_ingreso] PRIMARY KEY ([sucing_intfkCodigoPlan], [sucing_intfkSucursalVender], [sucing_intfkSucursalEntrar], [cdgimnasio])
);
GO
