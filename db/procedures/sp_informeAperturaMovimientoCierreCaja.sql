-- dbo.sp_informeAperturaMovimientoCierreCaja: the cash boxes opened (tbl_Caja_Empleado: opening, closing and their
-- totals, saved by the billing page's cash box through CuadreCajaBLL) on the days between @fechaInicial and @fechaFinal,
-- of branch @sucursal (0: all) and employee @empleado (identification; 0: all), then their movements (tbl_Caja_Movimientos:
-- income and expenses by payment method). Two result sets, as InformeAperturaMoviminetoCierrreCajaBll hands them on
-- (it passes no gym).
CREATE PROCEDURE dbo.sp_informeAperturaMovimientoCierreCaja
    @sucursal INT,
    @fechaInicial DATETIME,
    @fechaFinal DATETIME,
    @empleado INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT c.idCuadreCaja, c.cdgimnasio, c.intSucursal, s.suc_strNombre AS sucursal, c.identificacionEmpleado, c.nombreEmpleado,
           c.fechaAperturaCaja, c.fechaCierreCaja, c.totalCajaApertura, c.totalEfectivoApertura, c.totalCierreApertura,
           c.totalEfectivoCierre, c.totalOtrosMediosPago, c.factura_ValorTotal, c.cantidad_factura_total, c.abonosACreditos,
           c.notasACredito, c.ventas, c.diferenciaCuadreCaja
    INTO #cajas
    FROM dbo.tbl_Caja_Empleado c
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = c.cdgimnasio AND s.suc_intpkIdentificacion = c.intSucursal
    WHERE CAST(c.fechaAperturaCaja AS DATE) BETWEEN CAST(@fechaInicial AS DATE) AND CAST(@fechaFinal AS DATE)
      AND (ISNULL(@sucursal, 0) = 0 OR c.intSucursal = @sucursal)
      AND (ISNULL(@empleado, 0) = 0 OR c.identificacionEmpleado = @empleado);

    SELECT * FROM #cajas ORDER BY fechaAperturaCaja, idCuadreCaja;

    SELECT m.id, m.idCuadreCaja, m.cdgimnasio, m.identificacionEmpleado, m.tipo, m.motivo, m.valorMovimiento, m.metodoPagoId,
           f.pag_descrip AS metodoPago
    FROM dbo.tbl_Caja_Movimientos m
    INNER JOIN #cajas c ON c.idCuadreCaja = m.idCuadreCaja
    LEFT JOIN dbo.gim_formas_pago f ON f.cdgimnasio = m.cdgimnasio AND f.pag_codigo = m.metodoPagoId
    ORDER BY m.idCuadreCaja, m.id;
END
GO
