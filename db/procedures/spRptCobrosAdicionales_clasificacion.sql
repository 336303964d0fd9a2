-- dbo.spRptCobrosAdicionales_clasificacion: the additional charges sold between @DATEINI and @DATEFIN (invoice lines
-- of kind 'COBRO ADICIONAL' of the site's sale and the charges the desktop sends, gim_cobro_factura; invoices not
-- annulled), of branch @CDSUCURSAL (NULL: all), of the branches of company
-- @COMPANY (NULL: all), of the charge classification @CLASIFICACION (gim_cobros_adicionales.clasificacion_cobro,
-- named in ClassificationAditionalPayment; NULL: all), of the commercial adviser @ddlcomercialEmpleado ('0' or '':
-- all); one row a line (TipoRegistro 'FACTURA'). Caller: InformeBll.RptAditionalPaymentt
-- (Empleado/Informes/Empleado_Informes_RptAditionalPayment, GetReport).
CREATE PROCEDURE dbo.spRptCobrosAdicionales_clasificacion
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

    SELECT s.suc_strNombre AS SUCURSAL, pu.plusu_sucursal AS IDSUCURSAL, pu.plusu_numero_fact AS FACTURA,
           FORMAT(pu.plusu_fecha_compra, 'yyyy/MM/dd') AS FECHA, pu.plusu_identifi_cliente AS IDENTIFICACION,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
           c.cli_telefono AS TELEFONO, c.cli_celular AS CELULAR, ISNULL(ca.detalle_cobro, dt.Descripcion) AS COBRO_ADICIONAL,
           ISNULL(dt.Total, 0) AS TOTAL_FACTURA, ISNULL(dt.Iva_Venta, 0) AS IVA, ca.clasificacion_cobro AS IDCLASIFICACION,
           cl.NomClassification AS CLASIFICACION, 'FACTURA' AS TipoRegistro
    FROM dbo.vw_CobrosAdicionalesFactura dt
    INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = dt.cdgimnasio AND pu.plusu_numero_fact = dt.Numero_de_factura
          AND pu.plusu_sucursal = dt.intSucursal AND pu.plusu_fkdia_codigo = dt.intCodigo_DIAN
    LEFT JOIN dbo.gim_cobros_adicionales ca ON ca.cdgimnasio = dt.cdgimnasio AND CAST(ca.nro_cobro AS VARCHAR(20)) = dt.Codigo_producto
    LEFT JOIN dbo.ClassificationAditionalPayment cl ON cl.cdgimnasio = ca.cdgimnasio AND cl.IdClassification = ca.clasificacion_cobro
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE dt.cdgimnasio = @CDGIMNASIO
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (@CDSUCURSAL IS NULL OR pu.plusu_sucursal = @CDSUCURSAL)
      AND (@COMPANY IS NULL OR s.suc_strfkGimnasioNit = @COMPANY)
      AND (@CLASIFICACION IS NULL OR ca.clasificacion_cobro = @CLASIFICACION)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@DATEINI AS DATE) AND CAST(@DATEFIN AS DATE)
    ORDER BY SUCURSAL, pu.plusu_fecha_compra;
END
GO
