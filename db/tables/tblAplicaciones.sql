-- dbo.tblAplicaciones: the applications of the central platform (MelleTiaControler.dAplicaciones,
-- UspTransaccionestblAplicaciones; eAplicaciones: IdAplicacion, Nombre, Descripcion, Estado). Roles, forms and
-- plan details name one by intfkIdAplicacion.
CREATE TABLE [dbo].[tblAplicaciones] (
    [intpkIdAplicacion] INT IDENTITY(1,1) NOT NULL,
    [strNombre] NVARCHAR(200) NOT NULL,
    [strDescripcion] NVARCHAR(500) NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblAplicaciones] PRIMARY KEY ([intpkIdAplicacion])
);
GO
