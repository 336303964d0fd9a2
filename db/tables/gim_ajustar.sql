-- dbo.gim_ajustar: mapped by gim_ajustar (001_NorriVoCore/src/DAL/gim_ajustar.cs)
CREATE TABLE [dbo].[gim_ajustar] (
    [aju_numero] INT NOT NULL,
    [Aju_tipo] BIT NULL,
    [aju_cantidad] FLOAT NULL,
    [aju_descripcion] VARCHAR(600) NULL,
    [aju_fecha] SMALLDATETIME NULL,
    [aju_codigo_cobro] INT NULL,
    [aju_modificado] BIT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [aju_id_sucursal] INT NULL,
    [aju_id_Usuario] FLOAT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_ajustar] PRIMARY KEY ([aju_numero], [cdgimnasio])
);
GO
