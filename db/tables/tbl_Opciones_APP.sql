-- dbo.tbl_Opciones_APP: mapped by tbl_Opciones_APP (001_NorriVoCore/src/DAL/tbl_Opciones_APP.cs)
CREATE TABLE [dbo].[tbl_Opciones_APP] (
    [intPkIdOpciones] INT IDENTITY(1,1) NOT NULL,
    [strDescipcion] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tbl_Opciones_APP] PRIMARY KEY ([intPkIdOpciones])
);
GO
