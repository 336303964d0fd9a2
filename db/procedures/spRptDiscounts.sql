-- dbo.spRptDiscounts: the invoices bought between two days with a discount (plusu_descuento > 0), of one branch or
-- all (0), of the branches of company @company ('0' or '': all), of the commercial adviser @ddlcomercialEmpleado
-- ('0' or '': all), not annulled, with the employee who authorised the discount (plusu_identifi_desc) and its reason
-- (gim_motivos by plusu_motivo_descuento). Caller: InformeBll.GetDiscounts (Informes/Movement/Discounts).
CREATE PROCEDURE dbo.spRptDiscounts
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @company VARCHAR(50) = '0',
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_identifi_cliente, pu.plusu_numero_fact, pu.plusu_fecha_compra, pu.plusu_descuento,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           c.cli_telefono, c.cli_celular, c.cli_mail, p.pla_descripc,
           CAST(CAST(pu.plusu_identifi_desc AS BIGINT) AS VARCHAR(20)) AS plusu_identifi_desc,
           s.suc_intpkIdentificacion, s.suc_strNombre, m.mot_Descripcion
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_motivos m ON m.cdgimnasio = pu.cdgimnasio AND m.mot_Numero = pu.plusu_motivo_descuento
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@company, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @company)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_descuento, 0) > 0
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY pu.plusu_fecha_compra;
END
GO
