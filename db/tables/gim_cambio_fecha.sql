-- dbo.gim_cambio_fecha: mapped by gim_cambio_fecha (001_NorriVoCore/src/DAL/NorriVoCoreDAL.designer.cs)
CREATE TABLE [dbo].[gim_cambio_fecha] (
    [cons_cambio] INT NOT NULL,
    [cambio_numero_factura] INT NOT NULL,
    [cambio_fecha_anterior] DATETIME NULL,
    [cambio_fecha_actual] DATETIME NULL,
    [cambio_fecha_cambio] DATETIME NULL,
    [cambio_descripcion] VARCHAR(300) NULL,
    [cambio_sucursal] INT NOT NULL,
    [cambio_usuario] FLOAT NULL,
    [cambio_usuario_autoriza] FLOAT NULL,
    [cambio_modificado] INT NOT NULL,
    [cambio_sede] INT NULL,
    [cambio_strTipoCambio] VARCHAR(20) NULL,
    [cambio_strDesde] VARCHAR(20) NULL,
    [bool_modificado_replica] BIT NULL,
    [cambio_fkdia_codigo] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_cambio_fecha] PRIMARY KEY ([cons_cambio], [cambio_sucursal], [cambio_fkdia_codigo], [cdgimnasio])
);
GO
