-- dbo.gim_TiposDeUsoEquivalencias: mapped by gim_TiposDeUsoEquivalencias (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[gim_TiposDeUsoEquivalencias] (
    [tipEqui_intPKCodigo] INT NOT NULL,
    [tipEqui_strDescripcion] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_TiposDeUsoEquivalencias] PRIMARY KEY ([tipEqui_intPKCodigo])
);
GO
