-- dbo.gim_servicio_comf: mapped by gim_servicio_comf (001_NorriVoCore/src/DAL/Conexion.cs)
CREATE TABLE [dbo].[gim_servicio_comf] (
    [srv_codigo] INT NOT NULL,
    [srv_descripcion] VARCHAR(MAX) NULL,
    [srv_modificado] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [srv_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_servicio_comf] PRIMARY KEY ([srv_codigo], [cdgimnasio])
);
GO
