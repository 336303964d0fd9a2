-- dbo.spRptPaidCredits: the payments to credits (gim_pago_creditos with their gim_detalle_pago_credito lines) made
-- between two days, of the clients from @strUsuarioInicial to @strUsuarioFinal (as text), of one branch or all (0), of
-- the clients of commercial adviser @ddlcomercialEmpleado ('0' or '': all): the credit's client and invoice
-- (plusu_fecha_compra: the credit's date), the amount, the employee (Usuario), the method (pag_descrip) and how many
-- payments the credit has (cantPagados). Caller: InformeBll.GetPaidCredits (Informes/Movement/PaidCredits).
CREATE PROCEDURE dbo.spRptPaidCredits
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

    SELECT CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) AS cre_identifi, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, c.cli_telefono, cr.cre_factura,
           pc.Pag_fecha AS pag_fecha, dp.det_pag_val_abo, s.suc_intpkIdentificacion, s.suc_strNombre,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Usuario,
           cr.cre_fecha AS plusu_fecha_compra, fp.pag_descrip,
           (SELECT COUNT(*) FROM dbo.gim_detalle_pago_credito x WHERE x.cdgimnasio = cr.cdgimnasio AND x.det_pag_cre_num = cr.cre_numero) AS cantPagados
    FROM dbo.gim_pago_creditos pc
    INNER JOIN dbo.gim_detalle_pago_credito dp ON dp.cdgimnasio = pc.cdgimnasio AND dp.det_pag_num_pag = pc.Pag_numero
    INNER JOIN dbo.gim_creditos cr ON cr.cdgimnasio = dp.cdgimnasio AND cr.cre_numero = dp.det_pag_cre_num
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = cr.cdgimnasio AND c.cli_identifi = CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pc.cdgimnasio AND s.suc_intpkIdentificacion = pc.pag_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = pc.cdgimnasio AND e.emp_identifi = CAST(CAST(pc.pag_usuario AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = pc.cdgimnasio AND fp.pag_codigo = ISNULL(dp.det_codigo_pago, pc.pag_forma_pago)
    WHERE pc.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pc.pag_sucursal = @intSucursal)
      AND CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(pc.Pag_fecha AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY pc.Pag_fecha;
END
GO
