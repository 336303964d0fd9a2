-- dbo.gim_planes_sucursal: mapped by gim_planes_sucursal (001_NorriVoCore/src/DAL/gim_planes_sucursal.designer.cs)
CREATE TABLE [dbo].[gim_planes_sucursal] (
    [plansuc_intpkPlan] INT NOT NULL,
    [plansuc_intpkSucursal] INT NOT NULL,
    [plansuc_floValor] FLOAT NULL,
    [plansuc_bitActiva] BIT NULL,
    [plansuc_bitPuedeIngresar] BIT NULL,
    [plansuc_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [plansuc_ventaonline] BIT NULL,
    [plansuc_ventanuevosclientes] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [plansuc_ventaantiguos] BIT NULL,
    [Zonas] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_planes_sucursal] PRIMARY KEY ([plansuc_intpkPlan], [plansuc_intpkSucursal], [cdgimnasio])
);
GO
