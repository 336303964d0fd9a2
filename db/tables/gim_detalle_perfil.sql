-- dbo.gim_detalle_perfil: mapped by gim_detalle_perfil (001_NorriVoCore/src/DAL/gim_detalle_perfil.cs)
CREATE TABLE [dbo].[gim_detalle_perfil] (
    [detper_FKperfil] INT NOT NULL,
    [detper_FKdetpantalla] INT NOT NULL,
    [detper_FKpantalla] INT NOT NULL,
    [detper_todos] BIT NOT NULL,
    [detper_lectura] BIT NOT NULL,
    [detper_ninguno] BIT NOT NULL,
    [detper_exportxls] BIT NOT NULL,
    [detper_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL
);
GO
