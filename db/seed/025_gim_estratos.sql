-- A social stratum of gym 1 (EstratosBll.llenarDDL; Autoregistro/Datos.aspx stops without one).
-- Comes from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarEstratos); the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_estratos (estr_codigo, estr_descripcion, estr_modificado, cdgimnasio, bits_replica)
VALUES (1, 'ESTRATO 1', 1, 1, '');
GO
