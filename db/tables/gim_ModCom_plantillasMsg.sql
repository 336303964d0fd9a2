-- dbo.gim_ModCom_plantillasMsg: mapped by gim_ModCom_plantillasMsg (001_NorriVoCore/src/DAL/DataCenter.designer.cs)
CREATE TABLE [dbo].[gim_ModCom_plantillasMsg] (
    [ModCom_plant_codigo] INT IDENTITY(1,1) NOT NULL,
    [ModCom_plant_descripcion] VARCHAR(50) NOT NULL,
    [ModCom_plant_tipo] INT NULL,
    [ModCom_plant_archivo] VARCHAR(MAX) NOT NULL,
    [ModCom_plant_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [estado] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_ModCom_plantillasMsg] PRIMARY KEY ([ModCom_plant_codigo])
);
GO
