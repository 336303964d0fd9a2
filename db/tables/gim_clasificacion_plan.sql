-- dbo.gim_clasificacion_plan: mapped by gim_clasificacion_plan (001_NorriVoCore/src/DAL/gimnasio.designer.cs)
CREATE TABLE [dbo].[gim_clasificacion_plan] (
    [intpkClasificacionPlan] INT NOT NULL,
    [strClasificacionPlan] VARCHAR(100) NOT NULL,
    [intModificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_clasificacion_plan] PRIMARY KEY ([intpkClasificacionPlan], [cdgimnasio])
);
GO
