-- The first gym. GimnasioBll.GetGymByIdMelleTia finds it by IdMelleTia at employee sign-in, and
-- RegistrarSesion.registrarInicioSesion_Empleado reads gim_nit, gim_nombre_gimnasio, gim_mail,
-- url_imagen (its logo: the masters show images/Gimnasios/logo.png, and fondo.png as background, placeholders), megas
-- and bitVersionLite.
-- Written as GimnasioBll.saveNewGym writes a gym: estado "Activo" (GimnasioBll sets "Inactivo" to switch one off),
-- IdRolEmpleado 4.
-- No plan or licence row goes with it: LicenceBLL / UspTransaccionestblEmpresas find no current plan.
INSERT INTO dbo.gim_gimnasio (cdgimnasio, gim_nit, gim_nombre_gimnasio, gim_razon_social, gim_direccion, gim_telefono, gim_mail, gim_web, estado, IdMelleTia, IdRolEmpleado, megas, bitLMoCom, bitReservasinTiq, bitVersionLite, url_imagen, gim_imagen_fondo, gim_sucursal, gim_sede)
VALUES (1, '900000001', 'NorriVo', 'NorriVo', 'Calle 1 # 1-1', '6010000000', 'admin@norrivo.local', '', 'Activo', 1, 4, 0, 0, 0, 0, 'logo.png', 'fondo.png', 1, 1);
GO
