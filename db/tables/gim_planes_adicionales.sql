-- dbo.gim_planes_adicionales: mapped by gim_planes_adicionales (001_NorriVoCore/src/DAL/PERSONALDataClasses.cs)
CREATE TABLE [dbo].[gim_planes_adicionales] (
    [pla_num_pla_adi] INT NOT NULL,
    [pla_codigo_plan] INT NOT NULL,
    [pla_desde_hora_adicional] INT NULL,
    [pla_hasta_hora_adicional] INT NULL,
    [pla_domingo_adicional] BIT NULL,
    [pla_lunes_adicional] BIT NULL,
    [pla_martes_adicional] BIT NULL,
    [pla_miercoles_adicional] BIT NULL,
    [pla_jueves_adicional] BIT NULL,
    [pla_viernes_adicional] BIT NULL,
    [pla_sabado_adicional] BIT NULL,
    [pla_festivo_adicional] BIT NULL,
    [pla_min_desde_adicional] INT NULL,
    [pla_min_hasta_adicional] INT NULL,
    [pla_modificado] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_planes_adicionales] PRIMARY KEY ([pla_num_pla_adi], [pla_codigo_plan], [cdgimnasio])
);
GO
