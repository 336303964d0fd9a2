-- dbo.tbl_Maestro_Cuentas_de_libro_mayor: mapped by tbl_Maestro_Cuentas_de_libro_mayor (001_NorriVoCore/src/DAL/tbl_Maestro_Cuentas_de_libro_mayor.designer.cs)
CREATE TABLE [dbo].[tbl_Maestro_Cuentas_de_libro_mayor] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [codigo_string] VARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_tbl_Maestro_Cuentas_de_libro_mayor] PRIMARY KEY ([id])
);
GO
