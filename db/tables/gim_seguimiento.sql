-- dbo.gim_seguimiento: mapped by gim_seguimiento (001_NorriVoCore/src/DAL/Conexion.cs)
CREATE TABLE [dbo].[gim_seguimiento] (
    [seg_consecutivo] INT IDENTITY(1,1) NOT NULL,
    [seg_fecha] DATETIME NULL,
    [seg_hora] DATETIME NULL,
    [seg_proceso] VARCHAR(MAX) NOT NULL,
    [seg_idafectado] VARCHAR(8000) NULL,
    [seg_tabla_afectada] VARCHAR(500) NULL,
    [seg_usuario] VARCHAR(50) NULL,
    [seg_maquina] VARCHAR(100) NULL,
    [seg_pantalla] VARCHAR(100) NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_seguimiento] PRIMARY KEY ([seg_consecutivo], [cdgimnasio])
);
GO
