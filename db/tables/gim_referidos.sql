-- dbo.gim_referidos: mapped by gim_referidos (001_NorriVoCore/src/DAL/gim_referidos.cs)
CREATE TABLE [dbo].[gim_referidos] (
    [ref_conse_referido] INT NOT NULL,
    [ref_strIdReferido] FLOAT NOT NULL,
    [ref_clireferente] FLOAT NOT NULL,
    [ref_fechareferido] DATETIME NOT NULL,
    [ref_beneficioredimido] BIT NOT NULL,
    [ref_fechabeneficio] DATETIME NULL,
    [ref_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [ref_diasredimido] BIT NOT NULL,
    [ref_fechadias] DATETIME NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_referidos] PRIMARY KEY ([ref_conse_referido], [cdgimnasio])
);
GO
