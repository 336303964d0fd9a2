-- dbo.spRptVentasTotalizadoMes: the sales of the invoices bought between two days, of one branch or all (0), not
-- annulled, totalled by year and month: number of invoices, value, VAT, discount and total. Caller:
-- InformeBll.InformeVantasTotalizadoMes (vistaFacturaporTurno, tipo 4), through spRptVentasTotalizadoMesResult,
-- which maps no column.
CREATE PROCEDURE dbo.spRptVentasTotalizadoMes
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT YEAR(pu.plusu_fecha_compra) AS Ano, MONTH(pu.plusu_fecha_compra) AS Mes, COUNT(*) AS Facturas,
           SUM(ISNULL(pu.plusu_valor, 0)) AS Valor, SUM(ISNULL(pu.plusu_valor_iva, 0)) AS IVA,
           SUM(ISNULL(pu.plusu_descuento, 0)) AS Descuento,
           SUM(ISNULL(pu.plusu_valor, 0) + ISNULL(pu.plusu_valor_iva, 0)) AS Total
    FROM dbo.gim_planes_usuario pu
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
    GROUP BY YEAR(pu.plusu_fecha_compra), MONTH(pu.plusu_fecha_compra)
    ORDER BY Ano, Mes;
END
GO
