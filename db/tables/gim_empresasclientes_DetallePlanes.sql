-- dbo.gim_empresasclientes_DetallePlanes: mapped by gim_empresasclientes_DetallePlanes (001_NorriVoCore/src/DAL/AlleNorware.designer.cs)
CREATE TABLE [dbo].[gim_empresasclientes_DetallePlanes] (
    [emprcliDP_FKstrNit] VARCHAR(50) NOT NULL,
    [emprcliDP_FKpla_codigo] INT NOT NULL,
    [emprcliDP_fechamodificado] DATETIME NULL,
    [emprcliDP_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_empresasclientes_DetallePlanes] PRIMARY KEY ([emprcliDP_FKstrNit], [emprcliDP_FKpla_codigo], [cdgimnasio])
);
GO
