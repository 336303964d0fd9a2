-- dbo.tblDetalleRoles: what a role may do on each form (columns as MelleTiaControler.dDetalleRoles passes
-- them to UspTransaccionestblDetalleRoles). Read by UspTransaccionesWsMelleTia PermisosPorUsuario
-- (bitIngresar, read by the employee master pages). No rows.
CREATE TABLE [dbo].[tblDetalleRoles] (
    [intpkIdDetalleRol] INT IDENTITY(1,1) NOT NULL,
    [intfkIdRol] INT NOT NULL,
    [intfkIdFormulario] INT NOT NULL,
    [bitIngresar] BIT NOT NULL,
    [bitGuardar] BIT NULL,
    [bitModificar] BIT NULL,
    [bitEliminar] BIT NULL,
    [bitExportar] BIT NULL,
    [bitImprimir] BIT NULL,
    CONSTRAINT [PK_tblDetalleRoles] PRIMARY KEY ([intpkIdDetalleRol])
);
GO
