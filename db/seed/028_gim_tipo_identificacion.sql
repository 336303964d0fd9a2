-- An identity document type of gym 1 (TipoIdentificacionBll.ListaTipoIdentificacionByGym;
-- Autoregistro/Datos.aspx stops without one). Comes from the desktop program
-- (WSComunicaNetVigente, TipoIdentificacionBll.GuardarTipoIdentificacion); the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_tipo_identificacion (tipoiden_codigo, tipoiden_descripc, tipoiden_modificado, cdgimnasio, bits_replica, tipoiden_equivalencia)
VALUES (1, 'CEDULA DE CIUDADANIA', 1, 1, '', 'CC');
GO
