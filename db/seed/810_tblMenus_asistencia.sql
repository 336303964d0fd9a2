-- The attendance of a class session (Empleado/Empleado_AsistenciaCliente.aspx) on the central platform, as seeds
-- 041-043 register the other staff pages for gym 1: its form (application 8, named by the page's path), the gym
-- administrator's permissions on it (role 4) and its link in the staff menu "Empleado" of company 1.
SET IDENTITY_INSERT dbo.tblFormularios ON;
GO
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (810, 8, 'Empleado/Empleado_AsistenciaCliente.aspx', 'Empleado_AsistenciaCliente', NULL);
GO
SET IDENTITY_INSERT dbo.tblFormularios OFF;
GO
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir)
VALUES (4, 810, 1, 1, 1, 1, 1, 1);
GO
SET IDENTITY_INSERT dbo.tblMenus ON;
GO
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (810, 1, 8, 1, 'Empleado_AsistenciaCliente', 810, NULL, 1, 0, 11);
GO
SET IDENTITY_INSERT dbo.tblMenus OFF;
GO
