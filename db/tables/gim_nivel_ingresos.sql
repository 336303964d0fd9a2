-- dbo.gim_nivel_ingresos: mapped by gim_nivel_ingresos (001_NorriVoCore/src/DAL/gim_nivel_ingresos.cs)
CREATE TABLE [dbo].[gim_nivel_ingresos] (
    [niving_codigo] INT NOT NULL,
    [niving_rango] VARCHAR(50) NOT NULL,
    [niving_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NULL,
    CONSTRAINT [PK_gim_nivel_ingresos] PRIMARY KEY ([niving_codigo], [cdgimnasio])
);
GO
