-- A health insurer (EPS) of gym 1 (EPSBll.llenarDDL; the member sign-up's medical survey
-- Autoregistro/EncuestaMedica.aspx stops without one). Comes from the desktop program
-- (WSComunicaNetVigente.InsertarModificarRetornarEPS); the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_eps (eps_codigo, eps_nombre, eps_modificado, cdgimnasio, bits_replica)
VALUES (1, 'SALUD TOTAL', 1, 1, '');
GO
