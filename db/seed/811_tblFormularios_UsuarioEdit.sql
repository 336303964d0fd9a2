-- The user's edit (Empleado/Administracion/UsuarioEdit.aspx, the Editar of Usuarios) on the central platform, as
-- seeds 041-042 register the other staff pages for gym 1: its form (application 8, named by the page's path) and the
-- gym administrator's permissions on it (role 4). It has no menu link: Usuarios opens it for one user.
SET IDENTITY_INSERT dbo.tblFormularios ON;
GO
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (811, 8, 'Empleado/Administracion/UsuarioEdit.aspx', 'UsuarioEdit', NULL);
GO
SET IDENTITY_INSERT dbo.tblFormularios OFF;
GO
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir)
VALUES (4, 811, 1, 1, 1, 1, 1, 1);
GO
