-- The medical module's pages on the central platform, as seeds 041-043 register the other pages for gym 1: the staff's
-- Medisoft pages (agenda, appointments, anamnesis, masters, attending patients) under a staff menu "Medisoft", with the
-- gym administrator's permissions on them (role 4), and the member's appointments, clinical histories and medical
-- survey under the member menu "Citas" (menu 270 of seed 043). No page of the site writes the central platform's forms
-- or menus.
SET IDENTITY_INSERT dbo.tblFormularios ON;
GO
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (891, 8, 'Medisoft/Citas/Agenda.aspx', N'Agenda', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (892, 8, 'Medisoft/Citas/AgendaMedica.aspx', N'AgendaMedica', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (893, 8, 'Medisoft/Citas/AsignarCitas.aspx', N'AsignarCitas', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (894, 8, 'Medisoft/Citas/HistorialCitas.aspx', N'HistorialCitas', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (895, 8, 'Medisoft/Anamnesis/ConfigurarAnamnesis.aspx', N'ConfigurarAnamnesis', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (896, 8, 'Medisoft/Anamnesis/RealizarEncuesta.aspx', N'RealizarEncuesta', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (897, 8, 'Medisoft/Maestros/ConfigurarMaestros.aspx', N'ConfigurarMaestros', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (898, 8, 'Cliente/CitaMedica/MisCitas.aspx', N'Mis Citas Médicas', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (899, 8, 'Cliente/CitaMedica/MyMedicalHistory.aspx', N'Mi Historia Clínica', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (900, 8, 'Cliente/HistoriaClinica/EncuestaMedica.aspx', N'Encuesta Médica', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (901, 8, 'Medisoft/Paciente/AtenderPaciente.aspx', N'AtenderPaciente', NULL);
INSERT INTO dbo.tblFormularios (intpkIdFormulario, intfkIdAplicacion, strNombreFormulario, strDescripcion, intfkEstado) VALUES (902, 8, 'Cliente/HistoriaClinica/HistoriaClinica.aspx', N'Historia Clínica', NULL);
GO
SET IDENTITY_INSERT dbo.tblFormularios OFF;
GO
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 891, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 892, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 893, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 894, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 895, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 896, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 897, 1, 1, 1, 1, 1, 1);
INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar, bitEliminar, bitExportar, bitImprimir) VALUES (4, 901, 1, 1, 1, 1, 1, 1);
GO
SET IDENTITY_INSERT dbo.tblMenus ON;
GO
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (890, 1, 8, 0, 'Medisoft', NULL, NULL, 1, 0, 890);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (891, 1, 8, 890, N'Agenda', 891, NULL, 1, 0, 891);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (892, 1, 8, 890, N'AgendaMedica', 892, NULL, 1, 0, 892);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (893, 1, 8, 890, N'AsignarCitas', 893, NULL, 1, 0, 893);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (894, 1, 8, 890, N'HistorialCitas', 894, NULL, 1, 0, 894);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (895, 1, 8, 890, N'ConfigurarAnamnesis', 895, NULL, 1, 0, 895);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (896, 1, 8, 890, N'RealizarEncuesta', 896, NULL, 1, 0, 896);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (897, 1, 8, 890, N'ConfigurarMaestros', 897, NULL, 1, 0, 897);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (898, 1, 8, 270, N'Mis Citas Médicas', 898, NULL, 1, 1, 898);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (899, 1, 8, 270, N'Mi Historia Clínica', 899, NULL, 1, 1, 899);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (900, 1, 8, 270, N'Encuesta Médica', 900, NULL, 1, 1, 900);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (901, 1, 8, 890, N'AtenderPaciente', 901, NULL, 1, 0, 901);
INSERT INTO dbo.tblMenus (intpkIdMenu, intfkIdEmpresa, intfkIdAplicacion, intfkIdPadre, strNombre, intfkIdFormulario, strClaseCss, bitSeleccion, bitClientes, intOrden) VALUES (902, 1, 8, 270, N'Historia Clínica', 902, NULL, 1, 1, 902);
GO
SET IDENTITY_INSERT dbo.tblMenus OFF;
GO
