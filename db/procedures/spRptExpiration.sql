-- dbo.spRptExpiration: the plans that expire between two days, of one branch or all (0), of the branches of company
-- @nit ('0' or '': all), of the plans in @plan (codes separated by commas; '' the range @planInicial..@planFinal), of
-- EPS @intEPS (0: all), of the clients of commercial adviser @comercialSeleccionado ('0' or '': all), not annulled:
-- invoices (Grupo 'Fa'), and courtesies (Grupo 'Co') when @bitIncluircortesias. @bitSolovencidos keeps the clients
-- with no invoice current today; @VencidosPorCliente keeps each client's last expiry. Asesor, Doc_Asesor: the employee
-- who sold it; "Comercial del Cliente": the client's adviser; the _vig columns: the client's other invoice current
-- today, if any; ValorTotalPlan: value plus VAT. Callers: InformeBll.GetExpiration (Informes/Movement/Expiration,
-- which keeps only the 'Co' rows when courtesies are asked for) and spRptVencimientos.
CREATE PROCEDURE dbo.spRptExpiration
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nit VARCHAR(500) = '0',
    @comercialSeleccionado VARCHAR(500) = '',
    @plan VARCHAR(500) = '',
    @planInicial INT = 0,
    @planFinal INT = 99999999,
    @bitIncluircortesias BIT = 0,
    @bitSolovencidos BIT = 0,
    @VencidosPorCliente BIT = 0,
    @intEPS INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.Grupo, v.plusu_identifi_cliente, v.plusu_numero_fact,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           c.cli_telefono, c.cli_celular, c.cli_mail, v.plusu_tiq_disponible, v.plusu_fecha_compra, v.plusu_fecha_vcto,
           p.pla_codigo, p.pla_descripc, s.suc_intpkIdentificacion, s.suc_strNombre,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Asesor,
           v.plusu_usuario AS Doc_Asesor, v.plusu_strAutorizacion,
           vg.plusu_numero_fact AS plusu_numero_fact_vig, vg.plusu_fecha_compra AS plusu_fecha_compra_vig, vg.plusu_codigo_plan AS plusu_codigo_plan_vig,
           ep.eps_nombre,
           LTRIM(RTRIM(ISNULL(co.emp_nombre, '') + ' ' + ISNULL(co.emp_primer_apellido, '') + ' ' + ISNULL(co.emp_segundo_apellido, ''))) AS [Comercial del Cliente],
           v.ValorTotalPlan
    FROM (SELECT 'Fa' AS Grupo, pu.cdgimnasio, pu.cdplusu AS id, CAST(pu.plusu_numero_fact AS FLOAT) AS plusu_numero_fact, pu.plusu_identifi_cliente,
                 pu.plusu_tiq_disponible, pu.plusu_fecha_compra, pu.plusu_fecha_vcto, pu.plusu_codigo_plan, pu.plusu_sucursal, pu.plusu_usuario,
                 pu.plusu_strAutorizacion, ISNULL(pu.plusu_valor, 0) + ISNULL(pu.plusu_valor_iva, 0) AS ValorTotalPlan
          FROM dbo.gim_planes_usuario pu
          WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0
          UNION ALL
          SELECT 'Co', pe.cdgimnasio, pe.cdplusuesp, pe.plusu_numero_fact, pe.plusu_identifi_cliente,
                 pe.plusu_tiq_disponible, pe.plusu_fecha_compra, pe.plusu_fecha_vcto, pe.plusu_codigo_plan, pe.plusu_sucursal, pe.plusu_usuario,
                 pe.plusu_strAutorizacion, ISNULL(pe.plusu_valor, 0) + ISNULL(pe.plusu_valor_iva, 0)
          FROM dbo.gim_planes_usuario_especiales pe
          WHERE pe.cdgimnasio = @cdgimnasio AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND ISNULL(@bitIncluircortesias, 0) = 1) v
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = v.cdgimnasio AND p.pla_codigo = v.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = v.cdgimnasio AND c.cli_identifi = v.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = v.cdgimnasio AND s.suc_intpkIdentificacion = v.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = v.cdgimnasio AND e.emp_identifi = v.plusu_usuario
    LEFT JOIN dbo.gim_empleados co ON co.cdgimnasio = c.cdgimnasio AND co.emp_identifi = CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_eps ep ON ep.cdgimnasio = c.cdgimnasio AND ep.eps_codigo = c.cli_intepsc
    LEFT JOIN dbo.gim_planes_usuario vg ON vg.cdgimnasio = v.cdgimnasio
          AND vg.cdplusu = (SELECT MAX(a.cdplusu) FROM dbo.gim_planes_usuario a
                            WHERE a.cdgimnasio = v.cdgimnasio AND a.plusu_identifi_cliente = v.plusu_identifi_cliente AND ISNULL(a.plusu_est_anulada, 0) = 0
                              AND CAST(a.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE) AND NOT (v.Grupo = 'Fa' AND a.cdplusu = v.id))
    WHERE (@intSucursal = 0 OR v.plusu_sucursal = @intSucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit)
      AND CAST(v.plusu_fecha_vcto AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (CASE WHEN ISNULL(@plan, '') = '' THEN CASE WHEN v.plusu_codigo_plan BETWEEN ISNULL(@planInicial, 0) AND ISNULL(@planFinal, 99999999) THEN 1 ELSE 0 END
                WHEN ',' + REPLACE(@plan, ' ', '') + ',' LIKE '%,' + CAST(v.plusu_codigo_plan AS VARCHAR(20)) + ',%' THEN 1 ELSE 0 END) = 1
      AND (ISNULL(@intEPS, 0) = 0 OR c.cli_intepsc = @intEPS)
      AND (ISNULL(@comercialSeleccionado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @comercialSeleccionado)
      AND (ISNULL(@bitSolovencidos, 0) = 0 OR vg.cdplusu IS NULL)
      AND (ISNULL(@VencidosPorCliente, 0) = 0 OR NOT EXISTS (
            SELECT 1 FROM dbo.gim_planes_usuario o
            WHERE o.cdgimnasio = v.cdgimnasio AND o.plusu_identifi_cliente = v.plusu_identifi_cliente AND ISNULL(o.plusu_est_anulada, 0) = 0
              AND CAST(o.plusu_fecha_vcto AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
              AND o.plusu_fecha_vcto > v.plusu_fecha_vcto))
    ORDER BY v.plusu_fecha_vcto, Nombre;
END
GO
