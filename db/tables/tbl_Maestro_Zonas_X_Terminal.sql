-- dbo.tbl_Maestro_Zonas_X_Terminal: mapped by tbl_Maestro_Zonas_X_Terminal (001_NorriVoCore/src/DAL/tbl_Maestro_Zonas_X_Terminal.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Zonas_X_Terminal] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [intZona] INT NOT NULL,
    [intTerminal] INT NOT NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_tbl_Maestro_Zonas_X_Terminal] PRIMARY KEY ([id])
);
GO
