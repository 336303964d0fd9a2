-- dbo.spRptAnnulledInvoices: the invoices (tipoPlan 'Factura', gim_planes_usuario) and courtesies (tipoPlan
-- 'Cortesia', gim_planes_usuario_especiales) annulled between two days (plusu_fecha_anulada), of one branch or all
-- (0), of the commercial adviser @ddlcomercialEmpleado ('0' or '': all), with the employee who sold them (Usuario),
-- the one who annulled them (UsrAnula) and the reason (plusu_descripc_anulada). Valor = value plus VAT. Caller:
-- InformeBll.GetAnnulledInvoices (Informes/Movement/AnulledInvoices).
CREATE PROCEDURE dbo.spRptAnnulledInvoices
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.plusu_numero_fact, v.plusu_fecha_compra, v.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           v.Valor, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Usuario,
           v.plusu_descripc_anulada, v.plusu_fecha_anulada,
           LTRIM(RTRIM(ISNULL(a.emp_nombre, '') + ' ' + ISNULL(a.emp_primer_apellido, '') + ' ' + ISNULL(a.emp_segundo_apellido, ''))) AS UsrAnula,
           p.pla_descripc, s.suc_intpkIdentificacion, s.suc_strNombre, v.tipoPlan
    FROM (SELECT 'Factura' AS tipoPlan, pu.cdgimnasio, CAST(pu.plusu_numero_fact AS FLOAT) AS plusu_numero_fact, pu.plusu_fecha_compra,
                 pu.plusu_identifi_cliente, ISNULL(pu.plusu_valor, 0) + ISNULL(pu.plusu_valor_iva, 0) AS Valor, pu.plusu_usuario,
                 pu.plusu_descripc_anulada, CAST(pu.plusu_fecha_anulada AS DATETIME) AS plusu_fecha_anulada, pu.plusu_usuario_anula,
                 pu.plusu_codigo_plan, pu.plusu_sucursal, pu.plusu_comercial, pu.plusu_est_anulada
          FROM dbo.gim_planes_usuario pu WHERE pu.cdgimnasio = @cdgimnasio
          UNION ALL
          SELECT 'Cortesia', pe.cdgimnasio, pe.plusu_numero_fact, pe.plusu_fecha_compra,
                 pe.plusu_identifi_cliente, ISNULL(pe.plusu_valor, 0) + ISNULL(pe.plusu_valor_iva, 0), pe.plusu_usuario,
                 pe.plusu_descripc_anulada, pe.plusu_fecha_anulada, pe.plusu_usuario_anula,
                 pe.plusu_codigo_plan, pe.plusu_sucursal, pe.plusu_comercial, pe.plusu_est_anulada
          FROM dbo.gim_planes_usuario_especiales pe WHERE pe.cdgimnasio = @cdgimnasio) v
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = v.cdgimnasio AND p.pla_codigo = v.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = v.cdgimnasio AND c.cli_identifi = v.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = v.cdgimnasio AND s.suc_intpkIdentificacion = v.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = v.cdgimnasio AND e.emp_identifi = v.plusu_usuario
    LEFT JOIN dbo.gim_empleados a ON a.cdgimnasio = v.cdgimnasio AND a.emp_identifi = CAST(CAST(v.plusu_usuario_anula AS BIGINT) AS VARCHAR(20))
    WHERE v.plusu_est_anulada = 1
      AND (@intSucursal = 0 OR v.plusu_sucursal = @intSucursal)
      AND CAST(v.plusu_fecha_anulada AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(v.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY v.plusu_fecha_anulada;
END
GO
