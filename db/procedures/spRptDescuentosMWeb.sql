-- dbo.spRptDescuentosMWeb: the invoices with a discount bought between two days (text yyyyMMdd), of one branch or all
-- (0), of the branches of company @nitempresa ('0' or '': all), not annulled, ordered by day (the page totals by
-- FECHA_COMPRA, yyyy/MM/dd): ID client, NOMBRE, TELEFONO, CELULAR, EMAIL, FACTURA, PLANS, SUCURSAL, DESCUENTO,
-- ID_DESCUENTO (who authorised it), MOTIVO (gim_motivos). Caller: InformeBll.RptDescuentosMWeb
-- (Empleado/Informes/Reportedescuento).
CREATE PROCEDURE dbo.spRptDescuentosMWeb
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nitempresa VARCHAR(50) = '0',
    @cdgimnasio INT,
    @intsucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_identifi_cliente AS ID,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS NOMBRE,
           c.cli_telefono AS TELEFONO, c.cli_celular AS CELULAR, c.cli_mail AS EMAIL, pu.plusu_numero_fact AS FACTURA,
           FORMAT(pu.plusu_fecha_compra, 'yyyy/MM/dd') AS FECHA_COMPRA, p.pla_descripc AS PLANS, s.suc_strNombre AS SUCURSAL,
           pu.plusu_descuento AS DESCUENTO, CAST(CAST(pu.plusu_identifi_desc AS BIGINT) AS VARCHAR(20)) AS ID_DESCUENTO, m.mot_Descripcion AS MOTIVO
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_motivos m ON m.cdgimnasio = pu.cdgimnasio AND m.mot_Numero = pu.plusu_motivo_descuento
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (ISNULL(@intsucursal, 0) = 0 OR pu.plusu_sucursal = @intsucursal)
      AND (ISNULL(@nitempresa, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nitempresa)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_descuento, 0) > 0
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
    ORDER BY pu.plusu_fecha_compra;
END
GO
