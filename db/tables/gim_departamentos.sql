-- dbo.gim_departamentos: mapped by gim_departamentos (001_NorriVoCore/src/DAL/gim_departamentos.designer.cs)
CREATE TABLE [dbo].[gim_departamentos] (
    [dep_codigo] INT NOT NULL,
    [dep_nombre] VARCHAR(50) NOT NULL,
    [dep_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [dep_pais] INT NULL,
    [dep_equivalencia] VARCHAR(15) NULL,
    [DANECode] VARCHAR(MAX) NULL,
    [codigo_string] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_departamentos] PRIMARY KEY ([dep_codigo], [cdgimnasio])
);
GO
