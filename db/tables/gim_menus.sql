-- dbo.gim_menus: mapped by gim_menus (001_NorriVoCore/src/DAL/gim_menus.cs)
CREATE TABLE [dbo].[gim_menus] (
    [mnu_PKcodigo] INT NOT NULL,
    [mnu_nombretecnico] VARCHAR(50) NULL,
    [mnu_nombrevisible] VARCHAR(50) NULL,
    [bool_modificado_replica] BIT NULL
);
GO
