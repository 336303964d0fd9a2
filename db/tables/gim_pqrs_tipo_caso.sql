-- dbo.gim_pqrs_tipo_caso: mapped by gim_pqrs_tipo_caso (001_NorriVoCore/src/DAL/gim_pqrs_tipo_caso.cs)
CREATE TABLE [dbo].[gim_pqrs_tipo_caso] (
    [intIDTipoCaso] INT IDENTITY(1,1) NOT NULL,
    [strNombreCaso] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_pqrs_tipo_caso] PRIMARY KEY ([intIDTipoCaso])
);
GO
