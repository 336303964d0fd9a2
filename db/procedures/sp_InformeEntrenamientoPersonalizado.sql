-- dbo.sp_InformeEntrenamientoPersonalizado: how many of the additional charge @IdParametro were sold (cantidad, the
-- invoice lines' quantity) and for how much (valor, the lines' total) between @FechaDesde and @FechaHasta on invoices
-- not annulled, of the branch @cdsucursal (0: all) of the company @nit ('0' or '': all): one row.
-- Caller: InformeBll.GetDatosInformeEntrenamientoPersonalizado, through CobroFacturaBll
-- .getValorCantidadBySucursalFechaCobroAdicional (Informes/InfEntrenamientoPersonalizado).
CREATE PROCEDURE dbo.sp_InformeEntrenamientoPersonalizado
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @IdParametro INT,
    @nit VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CAST(ISNULL(SUM(dt.cantidad_venta), 0) AS INT) AS cantidad, ISNULL(SUM(dt.Total), 0) AS valor
    FROM dbo.gim_planes_usuario_Detalle dt
    INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = dt.cdgimnasio AND pu.plusu_numero_fact = dt.Numero_de_factura
          AND pu.plusu_sucursal = dt.intSucursal AND pu.plusu_fkdia_codigo = dt.intCodigo_DIAN
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE dt.cdgimnasio = @cdgimnasio AND dt.Tipo_producto = 'COBRO ADICIONAL' AND dt.Codigo_producto = @IdParametro
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND pu.plusu_fecha_compra BETWEEN @FechaDesde AND @FechaHasta
      AND (ISNULL(@cdsucursal, 0) = 0 OR pu.plusu_sucursal = @cdsucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit);
END
GO
