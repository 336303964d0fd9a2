-- The equivalence of identity document type 1 of gym 1 ("CC", type 2, the one the site reads:
-- EquivalenciasBLL.GetEquivalencia("gim_tipo_identificacion", id, gym, 2, 0)); the sign-up form
-- Autoregistro/Datos.aspx reads equi_strEquivalencia of it to pick the document check, and stops
-- without one. No page of the program creates equivalences (EquivalenciasBLL.Insert has no caller).
INSERT INTO dbo.gim_Equivalencias (equi_intPKCodEquivalencia, equi_strNombreTabla, equi_intIdTabla, equi_intTipoEquivalencia, equi_strEquivalencia, equi_intCodDptoPais, equi_modificado, cdgimnasio, bits_replica)
VALUES (1, 'gim_tipo_identificacion', 1, 2, 'CC', 0, 0, 1, '');
GO
