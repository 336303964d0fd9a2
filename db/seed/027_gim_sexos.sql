-- The two sexes of gym 1 (SexosBll.listaSexos; Autoregistro/Datos.aspx needs at least two).
-- Come from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarSexos); no page
-- creates them.
INSERT INTO dbo.gim_sexos (sex_codigo, sex_nombre, sex_modificado, cdgimnasio, bits_replica, sex_equivalencia)
VALUES (1, 'FEMENINO', 1, 1, '', 'F');
GO
INSERT INTO dbo.gim_sexos (sex_codigo, sex_nombre, sex_modificado, cdgimnasio, bits_replica, sex_equivalencia)
VALUES (2, 'MASCULINO', 1, 1, '', 'M');
GO
