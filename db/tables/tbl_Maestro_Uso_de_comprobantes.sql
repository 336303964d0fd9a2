-- dbo.tbl_Maestro_Uso_de_comprobantes: mapped by tbl_Maestro_Uso_de_comprobantes (001_NorriVoCore/src/DAL/tbl_Maestro_Uso_de_comprobantes.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Uso_de_comprobantes] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [codigo_string] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_tbl_Maestro_Uso_de_comprobantes] PRIMARY KEY ([id])
);
GO
