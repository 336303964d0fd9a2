-- dbo.tblRoles: the roles of a company's users for one application of the central platform (columns as
-- Empleado_Administracion_Roles.aspx.cs reads them). Joined by UspTransaccionestblUsuariosClientes and
-- UspTransaccionesWsMelleTia. No rows.
CREATE TABLE [dbo].[tblRoles] (
    [intpkIdRol] INT IDENTITY(1,1) NOT NULL,
    [intfkIdAplicacion] INT NOT NULL,
    [intfkIdEmpresa] INT NULL,
    [strNombre] VARCHAR(100) NOT NULL,
    [strDescripcion] VARCHAR(500) NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblRoles] PRIMARY KEY ([intpkIdRol])
);
GO
