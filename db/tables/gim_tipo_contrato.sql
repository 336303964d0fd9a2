-- dbo.gim_tipo_contrato: mapped by gim_tipo_contrato (001_NorriVoCore/src/DAL/DLinqTables.cs)
CREATE TABLE [dbo].[gim_tipo_contrato] (
    [gim_codigo_contrato] INT NOT NULL,
    [gim_descripcion] NVARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_gim_tipo_contrato] PRIMARY KEY ([gim_codigo_contrato])
);
GO
