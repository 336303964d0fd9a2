-- dbo.gim_detalle_pantalla: mapped by gim_detalle_pantalla (001_NorriVoCore/src/DAL/gim_detalle_pantalla.cs)
CREATE TABLE [dbo].[gim_detalle_pantalla] (
    [detpant_PKcodigo] INT NOT NULL,
    [detpant_FKpantalla] INT NOT NULL,
    [detpant_nombretecnico] VARCHAR(50) NOT NULL,
    [detpant_nombrevisible] VARCHAR(50) NOT NULL,
    [detpant_todos] BIT NOT NULL,
    [detpant_lectura] BIT NOT NULL,
    [detpant_ninguno] BIT NOT NULL,
    [detpant_exportxls] BIT NOT NULL,
    [bool_modificado_replica] BIT NULL
);
GO
