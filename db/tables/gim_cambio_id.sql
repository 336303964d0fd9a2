-- dbo.gim_cambio_id: mapped by gim_cambio_id (001_NorriVoCore/src/DAL/NorriVoCoreDAL.designer.cs)
CREATE TABLE [dbo].[gim_cambio_id] (
    [cambio_cons] INT NOT NULL,
    [cambio_id_anterior] FLOAT NULL,
    [cambio_id_actual] FLOAT NULL,
    [cambio_fecha_cambio] DATETIME NULL,
    [cambio_sucursal] INT NOT NULL,
    [cambio_usuario] FLOAT NULL,
    [cambio_modificado] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_cambio_id] PRIMARY KEY ([cambio_cons], [cdgimnasio])
);
GO
