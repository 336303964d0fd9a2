-- dbo.tblFormularios: the pages (forms) of an application of the central platform; strNombreFormulario is
-- the page path the master pages match (RowFilter "strNombreFormulario like '*/page*'"). Read by
-- UspTransaccionesWsMelleTia PermisosPorUsuario. No rows.
CREATE TABLE [dbo].[tblFormularios] (
    [intpkIdFormulario] INT IDENTITY(1,1) NOT NULL,
    [intfkIdAplicacion] INT NOT NULL,
    [strNombreFormulario] VARCHAR(250) NOT NULL,
    [strDescripcion] VARCHAR(500) NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblFormularios] PRIMARY KEY ([intpkIdFormulario])
);
GO
