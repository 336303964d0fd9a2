-- dbo.gim_rango_edad_comf: mapped by gim_rango_edad_comf (001_NorriVoCore/src/DAL/gim_rango_edad_comf.cs)
CREATE TABLE [dbo].[gim_rango_edad_comf] (
    [re_codigo] INT NOT NULL,
    [re_edad_minima] INT NULL,
    [re_edad_maxima] INT NULL,
    [re_descripcion] VARCHAR(MAX) NULL,
    [re_modificado] BIT NULL,
    [bits_replica] VARCHAR(50) NULL,
    [re_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_rango_edad_comf] PRIMARY KEY ([re_codigo], [cdgimnasio])
);
GO
