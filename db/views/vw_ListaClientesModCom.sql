-- dbo.vw_ListaClientesModCom: mapped by vw_ListaClientesModCom (001_NorriVoCore/src/DAL/vw_ListaClientesModCom.cs)
-- Clients for the commercial module, with days since the last entry, days to the last plan expiry and whether a plan is current.
CREATE VIEW [dbo].[vw_ListaClientesModCom]
AS
SELECT
    c.cdgimnasio AS [cdgimnasio],
    ISNULL(c.cli_barrio, 0) AS [cli_barrio],
    ISNULL(CAST(c.cli_codigo_grupo AS INT), 0) AS [cli_codigo_grupo],
    c.cli_empresasclientes AS [cli_empresasclientes],
    ISNULL(c.cli_estado, 0) AS [cli_estado],
    c.cli_fecha_ingreso AS [cli_fecha_ingreso],
    c.cli_fecha_nacimien AS [cli_fecha_nacimien],
    ISNULL(c.cli_hob_codigo, 0) AS [cli_hob_codigo],
    c.cli_identifi AS [cli_identifi],
    ISNULL(c.cli_intcodigo_subgrupo, 0) AS [cli_intcodigo_subgrupo],
    ISNULL(c.cli_intepsc, 0) AS [cli_intepsc],
    ISNULL(c.cli_niving_codigo, 0) AS [cli_niving_codigo],
    ISNULL(c.cli_numero_hijos, 0) AS [cli_numero_hijos],
    ISNULL(c.cli_profesion, 0) AS [cli_profesion],
    ISNULL(c.cli_sexo, 0) AS [cli_sexo],
    c.cli_universidad AS [cli_universidad],
    ISNULL(DATEDIFF(day, (SELECT MAX(en.enusu_fecha_entrada) FROM dbo.gim_entradas_usuarios en WHERE en.enusu_identifi = c.cli_identifi AND en.cdgimnasio = c.cdgimnasio), GETDATE()), 0) AS [DiasFechaUltActividad],
    ISNULL(DATEDIFF(day, GETDATE(), (SELECT MAX(pv.plusu_fecha_vcto) FROM dbo.gim_planes_usuario pv WHERE pv.plusu_identifi_cliente = c.cli_identifi AND pv.cdgimnasio = c.cdgimnasio AND ISNULL(pv.plusu_est_anulada, 0) = 0)), 0) AS [DiasFechaVcto],
    CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pv WHERE pv.plusu_identifi_cliente = c.cli_identifi AND pv.cdgimnasio = c.cdgimnasio AND ISNULL(pv.plusu_est_anulada, 0) = 0 AND pv.plusu_fecha_vcto >= CAST(GETDATE() AS DATE)) THEN 1 ELSE 0 END AS [PlanVigente],
    ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS [strNombres]
FROM dbo.gim_clientes c;
GO
