-- dbo.gim_plataformasSMS: mapped by gim_plataformasSMS (001_NorriVoCore/src/DAL/AlleNorWCF.Designer.cs)
CREATE TABLE [dbo].[gim_plataformasSMS] (
    [int_codigoPFM] INT NOT NULL,
    [str_nombrePFM] VARCHAR(50) NULL,
    [str_urlPFM] VARCHAR(MAX) NULL,
    [bit_estado] BIT NULL,
    CONSTRAINT [PK_gim_plataformasSMS] PRIMARY KEY ([int_codigoPFM])
);
GO
