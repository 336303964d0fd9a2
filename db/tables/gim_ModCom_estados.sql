-- dbo.gim_ModCom_estados: mapped by gim_ModCom_estados (001_NorriVoCore/src/DAL/gim_ModCom_estados.cs)
CREATE TABLE [dbo].[gim_ModCom_estados] (
    [ModCom_es_codigo] INT NOT NULL,
    [ModCom_es_descripcion] VARCHAR(50) NOT NULL,
    [ModCom_es_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    CONSTRAINT [PK_gim_ModCom_estados] PRIMARY KEY ([ModCom_es_codigo])
);
GO
