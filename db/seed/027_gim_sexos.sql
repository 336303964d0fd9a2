-- The two sexes of gym 1 (SexosBll.listaSexos; Autoregistro/Datos.aspx needs at least two).
-- Come from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarSexos); the employee page
-- Empleado/Administracion/Maestros.aspx also creates them, but the employee sign-in stops at the
-- outside service (wsMelleTia) here, so gym 1 gets its first one here.
INSERT INTO dbo.gim_sexos (sex_codigo, sex_nombre, sex_modificado, cdgimnasio, bits_replica, sex_equivalencia)
VALUES (1, 'FEMENINO', 1, 1, '', 'F');
GO
INSERT INTO dbo.gim_sexos (sex_codigo, sex_nombre, sex_modificado, cdgimnasio, bits_replica, sex_equivalencia)
VALUES (2, 'MASCULINO', 1, 1, '', 'M');
GO
