-- dbo.gim_como_supo: mapped by gim_como_supo (001_NorriVoCore/src/DAL/gim_como_supo.designer.cs)
CREATE TABLE [dbo].[gim_como_supo] (
    [com_numero] INT NOT NULL,
    [com_descripcion] VARCHAR(60) NOT NULL,
    [com_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_como_supo] PRIMARY KEY ([com_numero], [cdgimnasio])
);
GO
