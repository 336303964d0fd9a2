-- dbo.spRptCourtesyXPlanXEmployee: the courtesies (gim_planes_usuario_especiales) given between two days by the
-- employees from @strUsuarioInicial to @strUsuarioFinal (plusu_usuario, as text), of one branch or all (0), of the
-- commercial adviser @ddlcomercialEmpleado ('0' or '': all), not annulled; @ckPrimeraCortesia 'SI' (sent only then)
-- keeps each client's first courtesy. tipoPersona: 'Cliente', or 'Visitante' when the person is only in Visitors;
-- fueVisitante 'SI'/'NO' (registered in Visitors); comproPlan 'SI|yyyy/MM/dd|plan' of the first invoice bought on or
-- after the courtesy, empty when none (the caller splits it on '|'). Caller: InformeBll.GetCourtesyByPlanByEmployee
-- (Informes/Movement/CourtesyByPlanByUser).
CREATE PROCEDURE dbo.spRptCourtesyXPlanXEmployee
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = '',
    @ckPrimeraCortesia VARCHAR(20) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT s.suc_intpkIdentificacion, s.suc_strNombre, pe.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, vi.vis_strName) + ' ' + ISNULL(c.cli_primer_apellido, ISNULL(vi.vis_strFirstLastName, '')) + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           e.emp_identifi, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado,
           pe.plusu_fecha_compra, CAST(pe.plusu_numero_fact AS INT) AS plusu_numero_fact, pe.plusu_codigo_plan, p.pla_descripc, p.pla_valor,
           pe.plusu_fecha_inicio, pe.plusu_fecha_vcto, pe.plusu_descripc_anulada AS Descripcion,
           CASE WHEN c.cli_identifi IS NULL AND vi.vis_strVisitorId IS NOT NULL THEN 'Visitante' ELSE 'Cliente' END AS tipoPersona,
           CASE WHEN vi.vis_strVisitorId IS NOT NULL THEN 'SI' ELSE 'NO' END AS fueVisitante,
           (SELECT 'SI|' + FORMAT(f.plusu_fecha_compra, 'yyyy/MM/dd') + '|' + ISNULL(fp.pla_descripc, '')
              FROM dbo.gim_planes_usuario f
              LEFT JOIN dbo.gim_planes fp ON fp.cdgimnasio = f.cdgimnasio AND fp.pla_codigo = f.plusu_codigo_plan
             WHERE f.cdgimnasio = pe.cdgimnasio AND f.plusu_identifi_cliente = pe.plusu_identifi_cliente AND ISNULL(f.plusu_est_anulada, 0) = 0
               AND f.cdplusu = (SELECT MIN(f2.cdplusu) FROM dbo.gim_planes_usuario f2
                                WHERE f2.cdgimnasio = pe.cdgimnasio AND f2.plusu_identifi_cliente = pe.plusu_identifi_cliente
                                  AND ISNULL(f2.plusu_est_anulada, 0) = 0 AND f2.plusu_fecha_compra >= pe.plusu_fecha_compra)) AS comproPlan
    FROM dbo.gim_planes_usuario_especiales pe
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pe.cdgimnasio AND p.pla_codigo = pe.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pe.cdgimnasio AND c.cli_identifi = pe.plusu_identifi_cliente
    LEFT JOIN dbo.Visitors vi ON vi.cdgimnasio = pe.cdgimnasio AND vi.vis_strVisitorId = pe.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pe.cdgimnasio AND s.suc_intpkIdentificacion = pe.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = pe.cdgimnasio AND e.emp_identifi = pe.plusu_usuario
    WHERE pe.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pe.plusu_sucursal = @intSucursal)
      AND pe.plusu_usuario BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(pe.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pe.plusu_est_anulada, 0) = 0
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pe.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND (ISNULL(@ckPrimeraCortesia, '') <> 'SI' OR NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales a
            WHERE a.cdgimnasio = pe.cdgimnasio AND a.plusu_identifi_cliente = pe.plusu_identifi_cliente AND a.cdplusuesp < pe.cdplusuesp))
    ORDER BY pe.plusu_fecha_compra;
END
GO
