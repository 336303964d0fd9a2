-- dbo.sp_informeMovimientosCobrosAdicionales: the stock movements of the additional charges (products): the inventory
-- adjustments (gim_ajustar, saved by Empleado/Administracion/AjustarInventario: tipo 'Entrada' when Aju_tipo adds,
-- 'Salida' when it takes out) of the days between @fechaInicial and @fechaFinal, of charge @cobroAdicional (0: all) and
-- type @tipoMovimiento ('', '0' or 'Todos': all), with the charge's final quantity and the employee who made it.
-- Columns as CobrosAdicionalesBll.GetinformeMovimientosCobrosAdicionales reads them (it passes no gym).
CREATE PROCEDURE dbo.sp_informeMovimientosCobrosAdicionales
    @cobroAdicional INT,
    @tipoMovimiento VARCHAR(20),
    @fechaInicial DATETIME,
    @fechaFinal DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT x.nro, x.detalle, x.suc, x.tipo, x.descrip, x.canti, x.CantFinal, x.fecha, x.usuario
    FROM (
        SELECT a.aju_numero, a.aju_codigo_cobro AS nro, ca.detalle_cobro AS detalle, s.suc_strNombre AS suc,
               CASE WHEN a.Aju_tipo = 1 THEN 'Entrada' ELSE 'Salida' END AS tipo, a.aju_descripcion AS descrip,
               a.aju_cantidad AS canti, ca.cant_final AS CantFinal, a.aju_fecha AS fecha,
               LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, ''))) AS usuario
        FROM dbo.gim_ajustar a
        LEFT JOIN dbo.gim_cobros_adicionales ca ON ca.cdgimnasio = a.cdgimnasio AND ca.nro_cobro = a.aju_codigo_cobro
        LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = a.cdgimnasio AND s.suc_intpkIdentificacion = a.aju_id_sucursal
        LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = a.cdgimnasio AND e.emp_identifi = CAST(CAST(a.aju_id_Usuario AS BIGINT) AS VARCHAR(20))
        WHERE CAST(a.aju_fecha AS DATE) BETWEEN CAST(@fechaInicial AS DATE) AND CAST(@fechaFinal AS DATE)
          AND (ISNULL(@cobroAdicional, 0) = 0 OR a.aju_codigo_cobro = @cobroAdicional)
    ) x
    WHERE ISNULL(@tipoMovimiento, '') IN ('', '0', 'Todos') OR x.tipo = @tipoMovimiento
    ORDER BY x.fecha, x.aju_numero;
END
GO
