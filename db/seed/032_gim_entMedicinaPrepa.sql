-- A prepaid health entity of gym 1 (MedicinaPrepagadaBll.llenarDDL; Autoregistro/EncuestaMedica.aspx
-- stops without one). Comes from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarMEDPrepa);
-- the employee page Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in
-- stops at the outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_entMedicinaPrepa (entmedprep_codigo, entmedprep_descripcion, entmedprep_modificado, cdgimnasio, bits_replica)
VALUES (1, 'NINGUNA', 1, 1, '');
GO
