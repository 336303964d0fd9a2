-- A "how did you hear of us" answer of gym 1 (ComoSupoBll.llenarDDL; Autoregistro/Datos.aspx stops
-- without one). Comes from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarComoSupo);
-- the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_como_supo (com_numero, com_descripcion, com_modificado, cdgimnasio, bits_replica)
VALUES (1, 'INTERNET', 1, 1, '');
GO
