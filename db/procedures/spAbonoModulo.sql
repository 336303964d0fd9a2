-- dbo.spAbonoModulo: the gym's subscriber plans (plusu_bitAbonado set) for the subscribers page's list (Modulo_Abonados), through PlanesUsuarioEspecialBll. Filters: branch sold at
-- (@SUCURSAL, 0 all), purchase date from @fechadesde to before @fechahasta ("yyyy/MM/dd", empty: no bound), number
-- (@numerofactura, 0 all), client (@identificacion), sales advisor (@comercial, identification) and plan (@plan); "0" or
-- empty is no filter. Columns as the page reads them; DIAN is the resolution (0 for these plans), TOTAL value plus VAT.
CREATE PROCEDURE dbo.spAbonoModulo
    @cdgimnasio INT,
    @SUCURSAL INT = 0,
    @plan VARCHAR(20) = '0',
    @fechadesde VARCHAR(20) = '',
    @fechahasta VARCHAR(20) = '',
    @numerofactura INT = 0,
    @identificacion VARCHAR(50) = '0',
    @comercial VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;

    SELECT p.cdplusuesp AS idAbonado,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, ''))) AS COMERCIAL,
           ISNULL(p.plusu_comercial, 0) AS IDCOMERCIAL,
           p.plusu_numero_fact AS NUMERO_FACTURA,
           p.plusu_fecha_compra AS FECHA_COMPRA,
           LTRIM(RTRIM(p.plusu_identifi_cliente)) AS DOCUMENTO,
           ISNULL(p.plusu_valor_iva, 0) AS IVA,
           ISNULL(pl.pla_descripc, '') AS PRODUCTO,
           ISNULL(p.plusu_valor, 0) + ISNULL(p.plusu_valor_iva, 0) AS TOTAL,
           ISNULL(p.plusu_valor, 0) AS VALOR,
           ISNULL(p.plusu_fkdia_codigo, 0) AS DIAN,
           CONVERT(VARCHAR(10), p.plusu_fecha_inicio, 111) AS FECHA_INICIO,
           CONVERT(VARCHAR(10), p.plusu_fecha_vcto, 111) AS FECHA_VENCIMIENTO,
           CASE WHEN p.plusu_est_anulada = 1 THEN 'SI' ELSE 'NO' END AS ANULADO,
           ISNULL(s.suc_strNombre, '') AS VENDIDO_EN
    FROM dbo.gim_planes_usuario_especiales p
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = p.cdgimnasio AND c.cli_identifi = p.plusu_identifi_cliente
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = p.cdgimnasio AND e.emp_identifi = CAST(CAST(p.plusu_comercial AS BIGINT) AS VARCHAR(15))
    LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = p.cdgimnasio AND s.suc_intpkIdentificacion = p.plusu_sucursal
    WHERE p.cdgimnasio = @cdgimnasio
      AND ISNULL(p.plusu_bitAbonado, 0) = 1
      AND (@SUCURSAL = 0 OR p.plusu_sucursal = @SUCURSAL)
      AND (ISNULL(@fechadesde, '') = '' OR p.plusu_fecha_compra >= CONVERT(DATETIME, @fechadesde, 111))
      AND (ISNULL(@fechahasta, '') = '' OR p.plusu_fecha_compra < CONVERT(DATETIME, @fechahasta, 111))
      AND (ISNULL(@numerofactura, 0) = 0 OR p.plusu_numero_fact = @numerofactura)
      AND (ISNULL(@identificacion, '') IN ('', '0') OR p.plusu_identifi_cliente = @identificacion)
      AND (ISNULL(@comercial, '') IN ('', '0') OR CAST(CAST(p.plusu_comercial AS BIGINT) AS VARCHAR(15)) = @comercial)
      AND (ISNULL(@plan, '') IN ('', '0') OR CAST(p.plusu_codigo_plan AS VARCHAR(20)) = @plan)
    ORDER BY p.plusu_fecha_compra DESC;
END
GO
