-- dbo.gim_Equivalencias: mapped by gim_Equivalencias (001_NorriVoCore/src/DAL/gim_Equivalencias.cs)
CREATE TABLE [dbo].[gim_Equivalencias] (
    [equi_intPKCodEquivalencia] INT NOT NULL,
    [equi_strNombreTabla] VARCHAR(150) NOT NULL,
    [equi_intIdTabla] INT NOT NULL,
    [equi_intTipoEquivalencia] INT NOT NULL,
    [equi_strEquivalencia] VARCHAR(50) NOT NULL,
    [equi_intCodDptoPais] INT NOT NULL,
    [intId] INT IDENTITY(1,1) NOT NULL,
    [equi_modificado] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_Equivalencias] PRIMARY KEY ([equi_intPKCodEquivalencia], [cdgimnasio])
);
GO
