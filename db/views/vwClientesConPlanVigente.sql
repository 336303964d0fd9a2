-- dbo.vwClientesConPlanVigente: mapped by vwClientesConPlanVigente (001_NorriVoCore/src/DAL/vwClientesConPlanVigente.cs)
-- Clients with a plan invoice that is not void and has not expired, with the branches the plan lets them enter.
CREATE VIEW [dbo].[vwClientesConPlanVigente]
AS
SELECT
    CAST(c.cli_identifi AS FLOAT) AS [cli_identifi],
    c.cli_nombres AS [cli_nombres],
    c.cli_primer_apellido AS [cli_primer_apellido],
    c.cli_segundo_apellido AS [cli_segundo_apellido],
    c.cli_fecha_nacimien AS [cli_fecha_nacimien],
    c.cli_fecha_ingreso AS [cli_fecha_ingreso],
    c.cli_mail AS [cli_mail],
    CAST(c.cli_telefono AS FLOAT) AS [cli_telefono],
    CAST(c.cli_celular AS FLOAT) AS [cli_celular],
    c.cli_codigo_grupo AS [cli_codigo_grupo],
    CAST(c.cli_sin_huella AS INT) AS [cli_sin_huella],
    c.cli_dias_gracia AS [cli_dias_gracia],
    CAST(pu.plusu_numero_fact AS FLOAT) AS [plusu_numero_fact],
    pu.plusu_fecha_compra AS [plusu_fecha_compra],
    pu.plusu_codigo_plan AS [plusu_codigo_plan],
    pu.plusu_tiq_disponible AS [plusu_tiq_disponible],
    pu.plusu_fecha_vcto AS [plusu_fecha_vcto],
    pu.plusu_avisado AS [plusu_avisado],
    pu.plusu_fecha_inicio AS [plusu_fecha_inicio],
    pu.plusu_Cantidad AS [plusu_cantidad],
    pu.plusu_sucursal AS [plusu_sucursal],
    pu.plusu_intfkSucursalPlan AS [plusu_intfkSucursalPlan],
    p.pla_descripc AS [pla_descripc],
    p.pla_tipo AS [pla_tipo],
    p.pla_cantidad AS [pla_cantidad],
    p.pla_vigencia AS [pla_vigencia],
    p.pla_desde_hora AS [pla_desde_hora],
    p.pla_hasta_hora AS [pla_hasta_hora],
    p.pla_domingo AS [pla_domingo],
    p.pla_lunes AS [pla_lunes],
    p.pla_martes AS [pla_martes],
    p.pla_miercoles AS [pla_miercoles],
    p.pla_jueves AS [pla_jueves],
    p.pla_viernes AS [pla_viernes],
    p.pla_sabado AS [pla_sabado],
    p.pla_festivo AS [pla_festivo],
    'Factura' AS [TipoVenta],
    pu.plusu_sede AS [plusu_sede],
    ISNULL(si.sucing_intfkSucursalEntrar, pu.plusu_intfkSucursalPlan) AS [sucing_intfkSucursalEntrar],
    ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS [Nombre]
FROM dbo.gim_clientes c
    INNER JOIN dbo.gim_planes_usuario pu ON pu.plusu_identifi_cliente = c.cli_identifi AND pu.cdgimnasio = c.cdgimnasio
    INNER JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_planes_sucursal_ingreso si ON si.sucing_intfkCodigoPlan = pu.plusu_codigo_plan AND si.cdgimnasio = pu.cdgimnasio AND si.sucing_intfkSucursalVender = pu.plusu_intfkSucursalPlan
WHERE pu.plusu_fecha_vcto >= CAST(GETDATE() AS DATE) AND ISNULL(pu.plusu_est_anulada, 0) = 0;
GO
