-- dbo.spRptCambioFechaVcto: the changes of invoice dates (gim_cambio_fecha) made between two days, of one branch or all
-- (0), for the report viewer (InformeBll.InformeCambioFechaVencimiento, vistaFacturaporTurno, tipo 14), read through
-- spRptCambioFechaVctoResult: Tipo (cambio_strTipoCambio, never NULL), the invoice, its client (Nombre), plan and
-- value, the dates, the reason, the employee (Usuario) and who authorised it (UsrAutoriza).
CREATE PROCEDURE dbo.spRptCambioFechaVcto
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(cf.cambio_strTipoCambio, '') AS Tipo, cf.cambio_numero_factura, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, p.pla_descripc, pu.plusu_valor,
           cf.cambio_fecha_actual, cf.cambio_fecha_anterior, cf.cambio_fecha_cambio, cf.cambio_descripcion,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Usuario, LTRIM(RTRIM(ISNULL(a.emp_nombre, '') + ' ' + ISNULL(a.emp_primer_apellido, '') + ' ' + ISNULL(a.emp_segundo_apellido, ''))) AS UsrAutoriza, s.suc_strNombre
    FROM dbo.gim_cambio_fecha cf
    LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = cf.cdgimnasio AND pu.plusu_numero_fact = cf.cambio_numero_factura
          AND pu.plusu_fkdia_codigo = cf.cambio_fkdia_codigo AND pu.plusu_sucursal = cf.cambio_sucursal
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = cf.cdgimnasio AND e.emp_identifi = CAST(CAST(cf.cambio_usuario AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_empleados a ON a.cdgimnasio = cf.cdgimnasio AND a.emp_identifi = CAST(CAST(cf.cambio_usuario_autoriza AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = cf.cdgimnasio AND s.suc_intpkIdentificacion = cf.cambio_sucursal
    WHERE cf.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR cf.cambio_sucursal = @intSucursal)
      AND CAST(cf.cambio_fecha_cambio AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    ORDER BY cf.cambio_fecha_cambio;
END
GO
