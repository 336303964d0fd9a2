-- dbo.tbl_Maestro_Zonas: mapped by tbl_Maestro_Zonas (001_NorriVoCore/src/DAL/tbl_Maestro_Zonas.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Zonas] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [codigo_string] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [nombre_zona] VARCHAR(MAX) NULL,
    [intSucursal] INT NOT NULL,
    [Terminales] VARCHAR(MAX) NULL,
    [bitEstado] BIT NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_tbl_Maestro_Zonas] PRIMARY KEY ([id])
);
GO
