-- dbo.tbl_Pantallas_APP_Activas: mapped by tbl_Pantallas_APP_Activas (001_NorriVoCore/src/DAL/tbl_Pantallas_APP_Activas.cs)
CREATE TABLE [dbo].[tbl_Pantallas_APP_Activas] (
    [intPkIdPantalla] INT NOT NULL,
    [strDescipcion] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_tbl_Pantallas_APP_Activas] PRIMARY KEY ([intPkIdPantalla])
);
GO
