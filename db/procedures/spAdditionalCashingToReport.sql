-- dbo.spAdditionalCashingToReport: the personal-training additional charges (gim_cobros_adicionales with
-- cobro_adi_bitentrenamiento) sold between @fromDate and @toDate on invoices not annulled (invoice lines of kind
-- 'COBRO ADICIONAL' of gim_planes_usuario_Detalle), of the branch @branchId (0: all) of the company @nit ('0' or '':
-- all), each charge once. Caller: CobrosAdicionalesBll.GetAdditionalCashingPersonalizedTraining
-- (Informes/InfEntrenamientoPersonalizado, "only sold").
CREATE PROCEDURE dbo.spAdditionalCashingToReport
    @gymId INT,
    @branchId INT = 0,
    @fromDate DATETIME,
    @toDate DATETIME,
    @nit VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ca.nro_cobro, MAX(ca.detalle_cobro) AS detalle_cobro, MIN(ca.cobro_adi_sucursal) AS cobro_adi_sucursal
    FROM dbo.gim_cobros_adicionales ca
    WHERE ca.cdgimnasio = @gymId AND ca.cobro_adi_bitentrenamiento = 1
      AND EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_Detalle dt
                  INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = dt.cdgimnasio AND pu.plusu_numero_fact = dt.Numero_de_factura
                        AND pu.plusu_sucursal = dt.intSucursal AND pu.plusu_fkdia_codigo = dt.intCodigo_DIAN
                  LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
                  WHERE dt.cdgimnasio = ca.cdgimnasio AND dt.Tipo_producto = 'COBRO ADICIONAL' AND dt.Codigo_producto = ca.nro_cobro
                    AND ISNULL(pu.plusu_est_anulada, 0) = 0
                    AND pu.plusu_fecha_compra BETWEEN @fromDate AND @toDate
                    AND (ISNULL(@branchId, 0) = 0 OR pu.plusu_sucursal = @branchId)
                    AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit))
    GROUP BY ca.nro_cobro
    ORDER BY ca.nro_cobro;
END
GO
