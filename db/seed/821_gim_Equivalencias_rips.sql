-- The RIPS equivalence (type 4, the one Funciones.getEquivalenciaTypeIdentificacionRips reads) of identity document
-- type 1 of gym 1: the clinical history's patient update (Empleado/ModuloMedico/HistoriaClinica.aspx updateClient)
-- checks the patient's identification against it and stops without one. No page of the program creates
-- equivalences (EquivalenciasBLL.Insert has no caller).
INSERT INTO dbo.gim_Equivalencias (equi_intPKCodEquivalencia, equi_strNombreTabla, equi_intIdTabla, equi_intTipoEquivalencia, equi_strEquivalencia, equi_intCodDptoPais, equi_modificado, cdgimnasio, bits_replica)
VALUES (3, 'gim_tipo_identificacion', 1, 4, 'CC', 0, 0, 1, '');
GO
