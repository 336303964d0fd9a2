-- dbo.tbl_Maestro_Impuestos: mapped by tbl_Maestro_Impuestos (001_NorriVoCore/src/DAL/tbl_Maestro_Impuestos.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Impuestos] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [codigo_string] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_tbl_Maestro_Impuestos] PRIMARY KEY ([id])
);
GO
