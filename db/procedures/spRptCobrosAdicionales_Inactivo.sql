-- dbo.spRptCobrosAdicionales_Inactivo: the sales of the inactive additional charges (gim_cobros_adicionales with
-- cobro_adi_bitestado 0) between @DATEINI and @DATEFIN, with the filters of spRptCobrosAdicionales_clasificacion,
-- totalled by branch and charge (TipoRegistro 'INACTIVO'). Caller: InformeBll.RptAditionalPaymentinac
-- (Empleado/Informes/Empleado_Informes_RptAditionalPayment, GetReportInac), which reads SUCURSAL, IDSUCURSAL,
-- COBRO_ADICIONAL, TOTAL_FACTURA, CLASIFICACION and TipoRegistro.
CREATE PROCEDURE dbo.spRptCobrosAdicionales_Inactivo
    @DATEINI DATETIME,
    @DATEFIN DATETIME,
    @CDGIMNASIO INT,
    @ddlcomercialEmpleado VARCHAR(100) = '',
    @CDSUCURSAL INT = NULL,
    @COMPANY VARCHAR(50) = NULL,
    @CLASIFICACION INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT s.suc_strNombre AS SUCURSAL, pu.plusu_sucursal AS IDSUCURSAL, ca.detalle_cobro AS COBRO_ADICIONAL,
           SUM(ISNULL(dt.Total, 0)) AS TOTAL_FACTURA, MAX(cl.NomClassification) AS CLASIFICACION, 'INACTIVO' AS TipoRegistro
    FROM dbo.vw_CobrosAdicionalesFactura dt
    INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = dt.cdgimnasio AND pu.plusu_numero_fact = dt.Numero_de_factura
          AND pu.plusu_sucursal = dt.intSucursal AND pu.plusu_fkdia_codigo = dt.intCodigo_DIAN
    INNER JOIN dbo.gim_cobros_adicionales ca ON ca.cdgimnasio = dt.cdgimnasio AND CAST(ca.nro_cobro AS VARCHAR(20)) = dt.Codigo_producto
    LEFT JOIN dbo.ClassificationAditionalPayment cl ON cl.cdgimnasio = ca.cdgimnasio AND cl.IdClassification = ca.clasificacion_cobro
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE dt.cdgimnasio = @CDGIMNASIO
      AND ISNULL(ca.cobro_adi_bitestado, 1) = 0
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (@CDSUCURSAL IS NULL OR pu.plusu_sucursal = @CDSUCURSAL)
      AND (@COMPANY IS NULL OR s.suc_strfkGimnasioNit = @COMPANY)
      AND (@CLASIFICACION IS NULL OR ca.clasificacion_cobro = @CLASIFICACION)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@DATEINI AS DATE) AND CAST(@DATEFIN AS DATE)
    GROUP BY s.suc_strNombre, pu.plusu_sucursal, ca.detalle_cobro
    ORDER BY SUCURSAL, COBRO_ADICIONAL;
END
GO
