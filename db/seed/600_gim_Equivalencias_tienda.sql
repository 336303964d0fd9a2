-- The equivalence of identity document type 1 of gym 1 for the online shop ("CC", type 3: the shop's
-- Autoregistro_Shop.ValidateEquiIdentificacion reads EquivalenciasBLL.GetEquivalencia("gim_tipo_identificacion",
-- id, gym, 3, 0) and stops without one, "El tipo de identificacion no tiene equivalencia valida"). No page of the
-- program creates equivalences (see 030_gim_Equivalencias.sql).
INSERT INTO dbo.gim_Equivalencias (equi_intPKCodEquivalencia, equi_strNombreTabla, equi_intIdTabla, equi_intTipoEquivalencia, equi_strEquivalencia, equi_intCodDptoPais, equi_modificado, cdgimnasio, bits_replica)
VALUES (2, 'gim_tipo_identificacion', 1, 3, 'CC', 0, 0, 1, '');
GO
