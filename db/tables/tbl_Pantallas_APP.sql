-- dbo.tbl_Pantallas_APP: mapped by tbl_Pantallas_APP (001_NorriVoCore/src/DAL/tbl_Pantallas_APP.cs)
CREATE TABLE [dbo].[tbl_Pantallas_APP] (
    [intPkIdPantalla] INT IDENTITY(1,1) NOT NULL,
    [strDescipcion] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tbl_Pantallas_APP] PRIMARY KEY ([intPkIdPantalla])
);
GO
