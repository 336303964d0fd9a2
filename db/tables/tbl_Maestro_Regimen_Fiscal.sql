-- dbo.tbl_Maestro_Regimen_Fiscal: mapped by tbl_Maestro_Regimen_Fiscal (001_NorriVoCore/src/DAL/tbl_Maestro_Regimen_Fiscal.cs)
CREATE TABLE [dbo].[tbl_Maestro_Regimen_Fiscal] (
    [intPkIdRegimenFiscal] INT IDENTITY(1,1) NOT NULL,
    [strCodigo] VARCHAR(50) NOT NULL,
    [strDescripcion] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Regimen_Fiscal] PRIMARY KEY ([intPkIdRegimenFiscal])
);
GO
