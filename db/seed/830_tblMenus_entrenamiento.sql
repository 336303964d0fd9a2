-- The member area's "Entrenamiento" (the member's training plan, the gym's exercises and the member's training record)
-- for gym 1, as the platform's administrator adds its forms and member menus; no page of the site writes the central
-- platform's forms or menus. Read by ConsultarMenusClientes of stubs/wsMelleTia.
SET IDENTITY_INSERT dbo.tblFormularios ON;
GO
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (830, 8, 'Cliente/PlanEntrenamiento/PlanEntrenamiento.aspx', 'Mi Plan de Entrenamiento', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (831, 8, 'Cliente/Ejercicios/Ejercicios.aspx', 'Ejercicios', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (832, 8, 'Cliente/Ejercicios/infRegistroEntrenamientoCli.aspx', 'Mi Registro de Entrenamiento', NULL);
GO
SET IDENTITY_INSERT dbo.tblFormularios OFF;
GO
SET IDENTITY_INSERT dbo.tblMenus ON;
GO
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (830, 1, 8, 0, 'Entrenamiento', NULL, NULL, 1, 1, 830);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (831, 1, 8, 830, 'Mi Plan de Entrenamiento', 830, NULL, 1, 1, 831);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (832, 1, 8, 830, 'Ejercicios', 831, NULL, 1, 1, 832);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (833, 1, 8, 830, 'Mi Registro de Entrenamiento', 832, NULL, 1, 1, 833);
GO
SET IDENTITY_INSERT dbo.tblMenus OFF;
GO
