-- The member area's "Mis Compras" (the member's purchases: Cliente/MisCompras/Plan.aspx) under "Mi Cuenta" (menu 262 of
-- seed 043) for gym 1, as the platform's administrator adds a form and a member menu; no page of the site writes the
-- central platform's forms or menus. Read by ConsultarMenusClientes of stubs/wsMelleTia.
SET IDENTITY_INSERT dbo.tblFormularios ON;
GO
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (850, 8, 'Cliente/MisCompras/Plan.aspx', 'Mis Compras', NULL);
GO
SET IDENTITY_INSERT dbo.tblFormularios OFF;
GO
SET IDENTITY_INSERT dbo.tblMenus ON;
GO
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (850, 1, 8, 262, 'Mis Compras', 850, NULL, 1, 1, 266);
GO
SET IDENTITY_INSERT dbo.tblMenus OFF;
GO
