-- dbo.gim_ModCom_tipoActividades: mapped by gim_ModCom_tipoActividades (001_NorriVoCore/src/DAL/DataCenter.designer.cs)
CREATE TABLE [dbo].[gim_ModCom_tipoActividades] (
    [ModCom_tiac_codigo] INT NOT NULL,
    [ModCom_tiac_descripcion] VARCHAR(50) NOT NULL,
    [ModCom_tiac_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [UniqueCodeNotification] INT NULL,
    CONSTRAINT [PK_gim_ModCom_tipoActividades] PRIMARY KEY ([ModCom_tiac_codigo])
);
GO
