-- dbo.gim_cargos: mapped by gim_cargos (001_NorriVoCore/src/DAL/gimnasio.designer.cs)
CREATE TABLE [dbo].[gim_cargos] (
    [car_codigo] INT NOT NULL,
    [car_descripcio] VARCHAR(50) NOT NULL,
    [car_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NULL,
    CONSTRAINT [PK_gim_cargos] PRIMARY KEY ([car_codigo], [cdgimnasio])
);
GO
