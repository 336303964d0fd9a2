-- dbo.spRptClientsWithVigentPlan: clients whose plan is current at some day between the two dates, of one branch or
-- all (0), of the branches of company @company ('0' or '': all), of EPS @intEPS (0: all), of the commercial adviser
-- @ddlcomercialEmpleado ('0' or '': all): invoices (Tipo 'F') when @bitIncluirFacturas, courtesies (Tipo 'C') when
-- @bitIncluircortesias, not annulled; @BitUnificarPlanesVigentesPorCliente keeps one row per client (the plan that
-- expires last). Caller: InformeBll.GetClientsWithVigentPlan (Informes/Administration/ClientsWithVigentPlan), which
-- reads these columns by name and looks up the freeze state by Tipo, plusu_fkdia_codigo, plusu_numero_fact and
-- plusu_sucursal; Dia and MES are the client's birthday.
CREATE PROCEDURE dbo.spRptClientsWithVigentPlan
    @cdgimnasio INT,
    @intSucursal INT,
    @intEPS INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @bitIncluirFacturas BIT,
    @bitIncluircortesias BIT,
    @company VARCHAR(50) = '0',
    @BitUnificarPlanesVigentesPorCliente BIT = 0,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.plusu_codigo_plan, p.pla_descripc, p.pla_tipo, p.pla_cantidad, v.plusu_tiq_disponible,
           ISNULL(p.pla_cantidad, 0) - ISNULL(v.plusu_tiq_disponible, 0) AS consumo, p.pla_valor, v.Tipo,
           v.plusu_numero_fact, v.plusu_fecha_compra, v.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre,
           v.plusu_descuento, c.cli_telefono, c.cli_celular, v.plusu_valor_iva, v.valor, v.plusu_forma_pago, v.plusu_fecha_vcto,
           DATEDIFF(YEAR, c.cli_fecha_nacimien, GETDATE()) AS Edad, c.cli_direccio, v.plusu_fecha_inicio, c.cli_mail,
           s.suc_intpkIdentificacion, s.suc_strNombre, v.plusu_strAutorizacion, e.eps_nombre, g.gim_descripcion_grupo,
           (SELECT MAX(en.enusu_fecha_entrada) FROM dbo.gim_entradas_usuarios en
             WHERE en.cdgimnasio = v.cdgimnasio AND en.enusu_identifi = v.plusu_identifi_cliente) AS UltimoIngreso,
           c.cli_fecha_nacimien, DAY(c.cli_fecha_nacimien) AS Dia, MONTH(c.cli_fecha_nacimien) AS MES,
           v.plusu_fkdia_codigo, v.plusu_sucursal
    FROM (SELECT 'F' AS Tipo, pu.cdgimnasio, CAST(pu.plusu_numero_fact AS FLOAT) AS plusu_numero_fact, pu.plusu_codigo_plan, pu.plusu_tiq_disponible,
                 pu.plusu_fecha_compra, pu.plusu_identifi_cliente, pu.plusu_descuento, pu.plusu_valor_iva, pu.plusu_valor AS valor,
                 pu.plusu_forma_pago, pu.plusu_fecha_vcto, pu.plusu_fecha_inicio, pu.plusu_sucursal, pu.plusu_strAutorizacion,
                 pu.plusu_fkdia_codigo, pu.plusu_comercial
          FROM dbo.gim_planes_usuario pu
          WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(@bitIncluirFacturas, 0) = 1 AND ISNULL(pu.plusu_est_anulada, 0) = 0
          UNION ALL
          SELECT 'C', pe.cdgimnasio, pe.plusu_numero_fact, pe.plusu_codigo_plan, pe.plusu_tiq_disponible,
                 pe.plusu_fecha_compra, pe.plusu_identifi_cliente, pe.plusu_descuento, pe.plusu_valor_iva, pe.plusu_valor,
                 pe.plusu_forma_pago, pe.plusu_fecha_vcto, pe.plusu_fecha_inicio, pe.plusu_sucursal, pe.plusu_strAutorizacion,
                 pe.plusu_fkdia_codigo, pe.plusu_comercial
          FROM dbo.gim_planes_usuario_especiales pe
          WHERE pe.cdgimnasio = @cdgimnasio AND ISNULL(@bitIncluircortesias, 0) = 1 AND ISNULL(pe.plusu_est_anulada, 0) = 0) v
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = v.cdgimnasio AND p.pla_codigo = v.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = v.cdgimnasio AND c.cli_identifi = v.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = v.cdgimnasio AND s.suc_intpkIdentificacion = v.plusu_sucursal
    LEFT JOIN dbo.gim_eps e ON e.cdgimnasio = c.cdgimnasio AND e.eps_codigo = c.cli_intepsc
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    WHERE (@intSucursal = 0 OR v.plusu_sucursal = @intSucursal)
      AND (ISNULL(@company, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @company)
      AND (ISNULL(@intEPS, 0) = 0 OR c.cli_intepsc = @intEPS)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(v.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND CAST(ISNULL(v.plusu_fecha_inicio, v.plusu_fecha_compra) AS DATE) <= CAST(@dtmFechaFinal AS DATE)
      AND CAST(v.plusu_fecha_vcto AS DATE) >= CAST(@dtmFechaInicial AS DATE)
      AND (ISNULL(@BitUnificarPlanesVigentesPorCliente, 0) = 0 OR NOT EXISTS (
            SELECT 1 FROM dbo.gim_planes_usuario o
            WHERE o.cdgimnasio = v.cdgimnasio AND o.plusu_identifi_cliente = v.plusu_identifi_cliente
              AND ISNULL(o.plusu_est_anulada, 0) = 0 AND o.plusu_fecha_vcto > v.plusu_fecha_vcto
              AND CAST(ISNULL(o.plusu_fecha_inicio, o.plusu_fecha_compra) AS DATE) <= CAST(@dtmFechaFinal AS DATE)))
    ORDER BY nombre, v.plusu_fecha_vcto;
END
GO
