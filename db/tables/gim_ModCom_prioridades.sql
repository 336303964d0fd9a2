-- dbo.gim_ModCom_prioridades: mapped by gim_ModCom_prioridades (001_NorriVoCore/src/DAL/DataCenter.designer.cs)
CREATE TABLE [dbo].[gim_ModCom_prioridades] (
    [ModCom_prio_codigo] INT NOT NULL,
    [ModCom_prio_descripcion] VARCHAR(50) NOT NULL,
    [ModCom_prio_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    CONSTRAINT [PK_gim_ModCom_prioridades] PRIMARY KEY ([ModCom_prio_codigo])
);
GO
