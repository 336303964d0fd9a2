-- A neighbourhood of gym 1 (BarriosBll.llenarDDL; the sign-up form Autoregistro/Datos.aspx stops
-- without one). Comes from the desktop program (WSComunicaNetVigente.InsertarModificarBarriosNETtoWEB);
-- the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_barrios (bar_codigo, bar_descripcion, bar_modificado, cdgimnasio, bits_replica)
VALUES (1, 'CENTRO', 1, 1, '');
GO
