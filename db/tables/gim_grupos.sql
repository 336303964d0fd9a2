-- dbo.gim_grupos: mapped by gim_grupos (001_NorriVoCore/src/DAL/GimDataContext.cs)
CREATE TABLE [dbo].[gim_grupos] (
    [gim_codigo_grupo] FLOAT NOT NULL,
    [gim_descripcion_grupo] VARCHAR(500) NOT NULL,
    [gim_descuento_grupo] INT NULL,
    [gim_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_grupos] PRIMARY KEY ([gim_codigo_grupo], [cdgimnasio])
);
GO
