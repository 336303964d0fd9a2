-- dbo.tbl_Opciones_APP_Activas: mapped by tbl_Opciones_APP_Activas (001_NorriVoCore/src/DAL/tbl_Opciones_APP_Activas.cs)
CREATE TABLE [dbo].[tbl_Opciones_APP_Activas] (
    [intPkIdOpciones] INT NOT NULL,
    [strDescipcion] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NULL,
    CONSTRAINT [PK_tbl_Opciones_APP_Activas] PRIMARY KEY ([intPkIdOpciones])
);
GO
