-- dbo.spRptClientesConPlan: clients whose plan is current at some day between the two dates (starts on or before
-- the last day, expires on or after the first), of one branch or all (0): invoices (Tipo 'F', gim_planes_usuario)
-- when @bitIncluirFacturas, courtesies (Tipo 'C', gim_planes_usuario_especiales) when @bitIncluircortesias; not
-- annulled. Caller: InformeBll.InformeClientesConPlanesVigentes (vistaFacturaporTurno, tipo 8), read through
-- spRptClientesConPlanResult (plusu_numero_fact FLOAT, plusu_descuento INT, consumo = tickets used, Edad in years).
CREATE PROCEDURE dbo.spRptClientesConPlan
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intSucursal INT,
    @bitIncluirFacturas BIT,
    @bitIncluircortesias BIT,
    @dcgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.plusu_codigo_plan, p.pla_descripc, p.pla_tipo, p.pla_cantidad, v.plusu_tiq_disponible,
           ISNULL(p.pla_cantidad, 0) - ISNULL(v.plusu_tiq_disponible, 0) AS consumo, p.pla_valor, v.Tipo,
           v.plusu_numero_fact, v.plusu_fecha_compra, v.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre,
           v.plusu_descuento, c.cli_telefono, c.cli_celular, v.plusu_valor_iva, v.valor, v.plusu_forma_pago, v.plusu_fecha_vcto,
           DATEDIFF(YEAR, c.cli_fecha_nacimien, GETDATE()) AS Edad, c.cli_direccio, v.plusu_fecha_inicio, c.cli_mail, s.suc_strNombre
    FROM (SELECT 'F' AS Tipo, pu.cdgimnasio, CAST(pu.plusu_numero_fact AS FLOAT) AS plusu_numero_fact, pu.plusu_codigo_plan, pu.plusu_tiq_disponible,
                 pu.plusu_fecha_compra, pu.plusu_identifi_cliente, CAST(ISNULL(pu.plusu_descuento, 0) AS INT) AS plusu_descuento, pu.plusu_valor_iva,
                 pu.plusu_valor AS valor, pu.plusu_forma_pago, pu.plusu_fecha_vcto, pu.plusu_fecha_inicio, pu.plusu_sucursal
          FROM dbo.gim_planes_usuario pu
          WHERE pu.cdgimnasio = @dcgimnasio AND ISNULL(@bitIncluirFacturas, 0) = 1 AND ISNULL(pu.plusu_est_anulada, 0) = 0
          UNION ALL
          SELECT 'C', pe.cdgimnasio, pe.plusu_numero_fact, pe.plusu_codigo_plan, pe.plusu_tiq_disponible,
                 pe.plusu_fecha_compra, pe.plusu_identifi_cliente, ISNULL(pe.plusu_descuento, 0), pe.plusu_valor_iva,
                 pe.plusu_valor, pe.plusu_forma_pago, pe.plusu_fecha_vcto, pe.plusu_fecha_inicio, pe.plusu_sucursal
          FROM dbo.gim_planes_usuario_especiales pe
          WHERE pe.cdgimnasio = @dcgimnasio AND ISNULL(@bitIncluircortesias, 0) = 1 AND ISNULL(pe.plusu_est_anulada, 0) = 0) v
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = v.cdgimnasio AND p.pla_codigo = v.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = v.cdgimnasio AND c.cli_identifi = v.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = v.cdgimnasio AND s.suc_intpkIdentificacion = v.plusu_sucursal
    WHERE (@intSucursal = 0 OR v.plusu_sucursal = @intSucursal)
      AND CAST(ISNULL(v.plusu_fecha_inicio, v.plusu_fecha_compra) AS DATE) <= CAST(@dtmFechaFinal AS DATE)
      AND CAST(v.plusu_fecha_vcto AS DATE) >= CAST(@dtmFechaInicial AS DATE)
    ORDER BY nombre, v.plusu_fecha_vcto;
END
GO
