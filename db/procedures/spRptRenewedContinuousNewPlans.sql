-- dbo.spRptRenewedContinuousNewPlans: the invoices bought between two days, of one branch or all (0), of the branches of
-- company @nit ('0' or '': all), of the plans in @plan (codes separated by commas; '' the range @planInicial..
-- @planFinal), sold with the commercial advisers in @comercial (identifications separated by commas; NULL all) and
-- @ddlcomercialEmpleado ('0' or '': all), not annulled, each classed against the client's previous invoice (of any
-- branch with @VentasAllSedes, else of the same branch): Orden 1 'NUEVOS' (none before; with
-- @NuevosClientesCortesiaPrimerPlan also a client whose earlier records are only courtesies), 2 'CONTINUOS' (the
-- previous one expired 30 days or less before this one starts), 3 'RENOVADOS' (more). Dias: days between the previous
-- expiry and this start; int30, int90, int180, int180m: 'X' in the column of that gap (up to 30, 90, 180, over 180).
-- Callers: InformeBll.GetRenewedContinuousNewPlans (Informes/Administration/RenewedContinuousNewPlans) and
-- spRptNueRenCont.
CREATE PROCEDURE dbo.spRptRenewedContinuousNewPlans
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nit VARCHAR(500) = '0',
    @VentasAllSedes BIT = 1,
    @NuevosClientesCortesiaPrimerPlan BIT = 0,
    @ddlcomercialEmpleado VARCHAR(500) = '',
    @plan VARCHAR(500) = '',
    @planInicial INT = 0,
    @planFinal INT = 99999999,
    @comercial VARCHAR(500) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.cdplusu, pu.cdgimnasio, pu.plusu_numero_fact, pu.plusu_identifi_cliente, pu.plusu_codigo_plan, pu.plusu_fecha_inicio,
           pu.plusu_fecha_vcto, pu.plusu_fecha_compra, pu.plusu_sucursal, pu.plusu_usuario, pu.plusu_comercial,
           (SELECT MAX(a.cdplusu) FROM dbo.gim_planes_usuario a
             WHERE a.cdgimnasio = pu.cdgimnasio AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente AND ISNULL(a.plusu_est_anulada, 0) = 0
               AND a.plusu_fecha_compra < pu.plusu_fecha_compra AND (ISNULL(@VentasAllSedes, 1) = 1 OR a.plusu_sucursal = pu.plusu_sucursal)) AS anterior
    INTO #ventas
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (CASE WHEN ISNULL(@plan, '') = '' THEN CASE WHEN pu.plusu_codigo_plan BETWEEN ISNULL(@planInicial, 0) AND ISNULL(@planFinal, 99999999) THEN 1 ELSE 0 END
                WHEN ',' + REPLACE(@plan, ' ', '') + ',' LIKE '%,' + CAST(pu.plusu_codigo_plan AS VARCHAR(20)) + ',%' THEN 1 ELSE 0 END) = 1
      AND (ISNULL(@comercial, '') = '' OR ',' + REPLACE(@comercial, ' ', '') + ',' LIKE '%,' + CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) + ',%')
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado);

    SELECT v.*, ant.plusu_numero_fact AS PenultimaFact,
           DATEDIFF(DAY, ant.plusu_fecha_vcto, ISNULL(v.plusu_fecha_inicio, v.plusu_fecha_compra)) AS Dias,
           CASE WHEN ant.cdplusu IS NULL THEN 1
                WHEN DATEDIFF(DAY, ant.plusu_fecha_vcto, ISNULL(v.plusu_fecha_inicio, v.plusu_fecha_compra)) <= 30 THEN 2 ELSE 3 END AS Orden
    INTO #clases
    FROM #ventas v
    LEFT JOIN dbo.gim_planes_usuario ant ON ant.cdgimnasio = v.cdgimnasio AND ant.cdplusu = v.anterior;

    SELECT k.Orden, CASE k.Orden WHEN 1 THEN 'NUEVOS' WHEN 2 THEN 'CONTINUOS' ELSE 'RENOVADOS' END AS Grupo,
           CASE k.Orden WHEN 1 THEN 'NUEVO' WHEN 2 THEN 'CONTINUO' ELSE 'RENOVADO' END AS Tipo,
           k.plusu_numero_fact, k.plusu_identifi_cliente, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, DATEDIFF(YEAR, c.cli_fecha_nacimien, GETDATE()) AS Edad,
           c.cli_mail, c.cli_telefono, c.cli_celular, p.pla_descripc, k.plusu_fecha_inicio, k.plusu_fecha_vcto, c.cli_fecha_ingreso,
           k.PenultimaFact, k.Dias,
           CASE WHEN k.Orden > 1 AND k.Dias <= 30 THEN 'X' ELSE '' END AS int30,
           CASE WHEN k.Orden > 1 AND k.Dias > 30 AND k.Dias <= 90 THEN 'X' ELSE '' END AS int90,
           CASE WHEN k.Orden > 1 AND k.Dias > 90 AND k.Dias <= 180 THEN 'X' ELSE '' END AS int180,
           CASE WHEN k.Orden > 1 AND k.Dias > 180 THEN 'X' ELSE '' END AS int180m,
           s.suc_intpkIdentificacion, s.suc_strNombre, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Usuario, LTRIM(RTRIM(ISNULL(co.emp_nombre, '') + ' ' + ISNULL(co.emp_primer_apellido, '') + ' ' + ISNULL(co.emp_segundo_apellido, ''))) AS Comercial
    FROM #clases k
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = k.cdgimnasio AND p.pla_codigo = k.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = k.cdgimnasio AND c.cli_identifi = k.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = k.cdgimnasio AND s.suc_intpkIdentificacion = k.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = k.cdgimnasio AND e.emp_identifi = k.plusu_usuario
    LEFT JOIN dbo.gim_empleados co ON co.cdgimnasio = k.cdgimnasio AND co.emp_identifi = CAST(CAST(k.plusu_comercial AS BIGINT) AS VARCHAR(20))
    WHERE k.Orden > 1 OR ISNULL(@NuevosClientesCortesiaPrimerPlan, 0) = 1
       OR NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales pe
                      WHERE pe.cdgimnasio = k.cdgimnasio AND pe.plusu_identifi_cliente = k.plusu_identifi_cliente
                        AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND pe.plusu_fecha_compra < k.plusu_fecha_compra)
    ORDER BY k.Orden, Nombre;

    DROP TABLE #ventas;
    DROP TABLE #clases;
END
GO
