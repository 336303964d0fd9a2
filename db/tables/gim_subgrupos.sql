-- dbo.gim_subgrupos: mapped by gim_subgrupos (001_NorriVoCore/src/DAL/DLinqTables.cs)
CREATE TABLE [dbo].[gim_subgrupos] (
    [subg_intcodigo] INT NOT NULL,
    [subg_charnombre] NVARCHAR(100) NOT NULL,
    [subg_intcodigogrupo] INT NOT NULL,
    [subg_decdescuento] DECIMAL(18,2) NOT NULL,
    [subg_intdiasadicionales] INT NOT NULL,
    [subg_intmegasadicionales] INT NOT NULL,
    [subg_bitActivaValidarEdad] BIT NOT NULL,
    [subg_intEdadInicial] INT NOT NULL,
    [subg_intEdadFinal] INT NOT NULL,
    [subg_modificado] BIT NOT NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [bool_MostrarEdadInformes] BIT NULL,
    [bool_MostrarSexoInformes] BIT NULL,
    [subg_strCodigoSirevac] VARCHAR(50) NULL,
    [subg_MostrarInfSubDem] BIT NULL,
    CONSTRAINT [PK_gim_subgrupos] PRIMARY KEY ([subg_intcodigo], [cdgimnasio])
);
GO
