-- dbo.ConfiguracionPTSIIGO: mapped by ConfiguracionPTSIIGO (001_NorriVoCore/src/DAL/NorriVo.cs)
CREATE TABLE [dbo].[ConfiguracionPTSIIGO] (
    [ConfiguracionID] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [DocCode] INT NULL,
    [TaxAddName] VARCHAR(50) NULL,
    [TaxAddId] INT NULL,
    [TaxDiscountName] VARCHAR(50) NULL,
    [TaxDiscountId] INT NULL,
    [gim_empresasID] INT NULL,
    CONSTRAINT [PK_ConfiguracionPTSIIGO] PRIMARY KEY ([ConfiguracionID])
);
GO
