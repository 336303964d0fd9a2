-- dbo.spRptVigencyChanges: the changes of an invoice's dates (gim_cambio_fecha) made between two days by the employees
-- from @strUsuarioInicial to @strUsuarioFinal (as text), of one branch or all (0), of the clients of commercial adviser
-- @ddlcomercialEmpleado ('0' or '': all): Tipo = cambio_strTipoCambio, TipoFecha = cambio_strDesde (which date), the
-- dates before and after, the reason, the employee and the invoice's client. Callers: InformeBll.GetVigencyChanges
-- (Informes/Movement/Cambiosvigencia) and spRptVigencyChanges2.
CREATE PROCEDURE dbo.spRptVigencyChanges
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT cf.cambio_strTipoCambio AS Tipo, cf.cambio_strDesde AS TipoFecha, cf.cambio_numero_factura, cf.cambio_fecha_actual,
           cf.cambio_fecha_cambio, cf.cambio_fecha_anterior, cf.cambio_descripcion, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado,
           CAST(CAST(cf.cambio_usuario AS BIGINT) AS VARCHAR(20)) AS cambio_usuario, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           s.suc_intpkIdentificacion, s.suc_strNombre
    FROM dbo.gim_cambio_fecha cf
    LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = cf.cdgimnasio AND pu.plusu_numero_fact = cf.cambio_numero_factura
          AND pu.plusu_fkdia_codigo = cf.cambio_fkdia_codigo AND pu.plusu_sucursal = cf.cambio_sucursal
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = cf.cdgimnasio AND e.emp_identifi = CAST(CAST(cf.cambio_usuario AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = cf.cdgimnasio AND s.suc_intpkIdentificacion = cf.cambio_sucursal
    WHERE cf.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR cf.cambio_sucursal = @intSucursal)
      AND CAST(CAST(cf.cambio_usuario AS BIGINT) AS VARCHAR(20)) BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(cf.cambio_fecha_cambio AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY cf.cambio_fecha_cambio;
END
GO
