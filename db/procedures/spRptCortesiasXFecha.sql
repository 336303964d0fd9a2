-- dbo.spRptCortesiasXFecha: the courtesies (gim_planes_usuario_especiales) given between two days, of the plans from
-- @intPlanInicial to @intPlanFinal, of one branch or all (0), not annulled, with the employee who gave them
-- (Usuario), the client's group, commercial adviser (Comercial) and the client's invoice current today, if any
-- (plusu_numero_fact_vig, plusu_fecha_compra_vig, plusu_codigo_plan_vig). Caller: InformeBll.InformeCortesiasProFecha
-- (vistaFacturaporTurno, tipo 5), read through spRptCortesiasXFechaResult (Descuento and the _vig numbers INT).
CREATE PROCEDURE dbo.spRptCortesiasXFecha
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intPlanInicial INT,
    @intPlanFinal INT,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pe.plusu_numero_fact, pe.plusu_fecha_compra, pe.plusu_fecha_inicio, pe.plusu_identifi_cliente,
           ISNULL(pe.plusu_descuento, 0) AS Descuento, pe.plusu_valor AS Valor, pe.plusu_valor_iva AS IVA,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           LTRIM(RTRIM(ISNULL(u.emp_nombre, '') + ' ' + ISNULL(u.emp_primer_apellido, '') + ' ' + ISNULL(u.emp_segundo_apellido, ''))) AS Usuario,
           g.gim_descripcion_grupo, p.pla_descripc, s.suc_strNombre,
           v.plusu_numero_fact AS plusu_numero_fact_vig, v.plusu_fecha_compra AS plusu_fecha_compra_vig, v.plusu_codigo_plan AS plusu_codigo_plan_vig,
           LTRIM(RTRIM(ISNULL(co.emp_nombre, '') + ' ' + ISNULL(co.emp_primer_apellido, '') + ' ' + ISNULL(co.emp_segundo_apellido, ''))) AS Comercial
    FROM dbo.gim_planes_usuario_especiales pe
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pe.cdgimnasio AND p.pla_codigo = pe.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pe.cdgimnasio AND c.cli_identifi = pe.plusu_identifi_cliente
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pe.cdgimnasio AND s.suc_intpkIdentificacion = pe.plusu_sucursal
    LEFT JOIN dbo.gim_empleados u ON u.cdgimnasio = pe.cdgimnasio AND u.emp_identifi = pe.plusu_usuario
    LEFT JOIN dbo.gim_empleados co ON co.cdgimnasio = pe.cdgimnasio AND co.emp_identifi = CAST(CAST(pe.plusu_comercial AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_planes_usuario v ON v.cdgimnasio = pe.cdgimnasio AND v.plusu_identifi_cliente = pe.plusu_identifi_cliente
          AND v.cdplusu = (SELECT MAX(a.cdplusu) FROM dbo.gim_planes_usuario a
                           WHERE a.cdgimnasio = pe.cdgimnasio AND a.plusu_identifi_cliente = pe.plusu_identifi_cliente
                             AND ISNULL(a.plusu_est_anulada, 0) = 0 AND CAST(a.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE))
    WHERE pe.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pe.plusu_sucursal = @intSucursal)
      AND CAST(pe.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND pe.plusu_codigo_plan BETWEEN @intPlanInicial AND @intPlanFinal
      AND ISNULL(pe.plusu_est_anulada, 0) = 0
    ORDER BY pe.plusu_fecha_compra;
END
GO
