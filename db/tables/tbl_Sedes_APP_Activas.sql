-- dbo.tbl_Sedes_APP_Activas: mapped by tbl_Sedes_APP_Activas (001_NorriVoCore/src/DAL/tbl_Sedes_APP_Activas.cs)
CREATE TABLE [dbo].[tbl_Sedes_APP_Activas] (
    [intPkIdSedes] INT NOT NULL,
    [strDescipcion] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_tbl_Sedes_APP_Activas] PRIMARY KEY ([intPkIdSedes])
);
GO
