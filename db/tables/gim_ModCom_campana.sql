-- dbo.gim_ModCom_campana: mapped by gim_ModCom_campana (001_NorriVoCore/src/DAL/gim_ModCom_campana.cs)
CREATE TABLE [dbo].[gim_ModCom_campana] (
    [intID] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [campana_descripcion] VARCHAR(250) NOT NULL,
    [campana_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    CONSTRAINT [PK_gim_ModCom_campana] PRIMARY KEY ([intID])
);
GO
