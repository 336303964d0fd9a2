-- dbo.spEquivalencias: the rows of a master table with their equivalence codes of one kind (gim_Equivalencias:
-- equi_strNombreTabla, equi_intIdTabla, equi_intTipoEquivalencia, equi_strEquivalencia) for EquivalenciasBLL
-- getListEquivalencias (Empleado/Administracion/Maestros fillMasterTableEquivalencias) and obtenerTodosSelect (the
-- same page's person types "TypePerson" and tax systems "TaxSystem", kind 5). @strTipoAccion names the master
-- table; the masters the code names are answered: gim_tipo_identificacion (the gym's document types, whose kind-2
-- equivalence the sign-up reads), TypePerson and TaxSystem; another name gives no rows. @intCodPaisDespt narrows the
-- equivalences to a country or department (0 = any). Columns: intIDMaestro, strDescripcion and the equivalence's
-- (NULL where the row has none).
CREATE PROCEDURE dbo.spEquivalencias
    @strTipoAccion VARCHAR(150),
    @codTipoEquivalencia INT,
    @intCodPaisDespt INT = 0,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT m.intIDMaestro, m.strDescripcion, e.equi_intPKCodEquivalencia, e.equi_strNombreTabla, e.equi_intIdTabla,
           e.equi_intTipoEquivalencia, e.equi_strEquivalencia, e.equi_intCodDptoPais, e.intId
    FROM (
        SELECT t.tipoiden_codigo AS intIDMaestro, CAST(t.tipoiden_descripc AS NVARCHAR(500)) AS strDescripcion
        FROM dbo.gim_tipo_identificacion t
        WHERE @strTipoAccion = 'gim_tipo_identificacion' AND t.cdgimnasio = @cdgimnasio
        UNION ALL
        SELECT p.TypePersonID, CAST(p.Description AS NVARCHAR(500)) FROM dbo.TypePerson p WHERE @strTipoAccion = 'TypePerson'
        UNION ALL
        SELECT x.id, CAST(x.Description AS NVARCHAR(500)) FROM dbo.TaxSystem x WHERE @strTipoAccion = 'TaxSystem'
    ) m
    LEFT JOIN dbo.gim_Equivalencias e ON e.cdgimnasio = @cdgimnasio AND e.equi_strNombreTabla = @strTipoAccion
        AND e.equi_intIdTabla = m.intIDMaestro AND e.equi_intTipoEquivalencia = @codTipoEquivalencia
        AND (ISNULL(@intCodPaisDespt, 0) = 0 OR e.equi_intCodDptoPais = @intCodPaisDespt)
    ORDER BY m.strDescripcion;
END
GO
