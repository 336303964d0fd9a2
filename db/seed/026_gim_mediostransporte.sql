-- A means of transport of gym 1 (MedioTransporteBll.llenarDDL; Autoregistro/Datos.aspx stops
-- without one). Comes from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarMediodeTransp);
-- the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_mediostransporte (medtrans_codigo, medtrans_descripcion, medtrans_modificado, cdgimnasio, bits_replica)
VALUES (1, 'CARRO', 1, 1, '');
GO
