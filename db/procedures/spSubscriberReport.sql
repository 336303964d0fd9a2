-- dbo.spSubscriberReport: the subscriber plans (gim_planes_usuario_especiales with plusu_bitAbonado, sold to a client
-- company's members) bought between @dateFrom and @dateTo, paid from a money bag or not (@bitMoneyBag, the plan's
-- plusu_bitBolsaDinero), of the branch @idBranch and the client @idClient (left out: all), invoiced to the company or
-- not (@bitInvoiced: the plan's receivable settled by an invoice, plusu_numero_fact_titular; left out: both).
-- Caller: PlanesUsuarioEspecialBll.subscriberReport (Empleado/Informes/ReporteAbonados, which shows the rows as they come).
CREATE PROCEDURE dbo.spSubscriberReport
    @dateFrom DATETIME,
    @dateTo DATETIME,
    @bitMoneyBag BIT = 0,
    @cdgimnasio INT,
    @idBranch INT = NULL,
    @idClient VARCHAR(50) = NULL,
    @bitInvoiced BIT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(s.suc_strNombre, '') AS Sucursal, p.plusu_numero_fact AS Numero, CONVERT(VARCHAR(10), p.plusu_fecha_compra, 111) AS FechaCompra,
           LTRIM(RTRIM(p.plusu_identifi_cliente)) AS Identificacion,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           ISNULL(pl.pla_descripc, '') AS Plan_, CONVERT(VARCHAR(10), p.plusu_fecha_inicio, 111) AS FechaInicio,
           CONVERT(VARCHAR(10), p.plusu_fecha_vcto, 111) AS FechaVencimiento, ISNULL(p.plusu_valor, 0) AS Valor, ISNULL(p.plusu_valor_iva, 0) AS Iva,
           ISNULL(p.plusu_empresasclientes, '') AS Empresa,
           CASE WHEN ISNULL(p.plusu_numero_fact_titular, 0) > 0 THEN 'SI' ELSE 'NO' END AS Facturado,
           ISNULL(p.plusu_numero_fact_titular, 0) AS FacturaEmpresa,
           CASE WHEN p.plusu_est_anulada = 1 THEN 'SI' ELSE 'NO' END AS Anulado
    FROM dbo.gim_planes_usuario_especiales p
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = p.cdgimnasio AND c.cli_identifi = p.plusu_identifi_cliente
    LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = p.cdgimnasio AND s.suc_intpkIdentificacion = p.plusu_sucursal
    WHERE p.cdgimnasio = @cdgimnasio AND ISNULL(p.plusu_bitAbonado, 0) = 1
      AND CAST(p.plusu_fecha_compra AS DATE) BETWEEN CAST(@dateFrom AS DATE) AND CAST(@dateTo AS DATE)
      AND ISNULL(p.plusu_bitBolsaDinero, 0) = ISNULL(@bitMoneyBag, 0)
      AND (@idBranch IS NULL OR @idBranch = 0 OR p.plusu_sucursal = @idBranch)
      AND (ISNULL(@idClient, '') = '' OR p.plusu_identifi_cliente = @idClient)
      AND (@bitInvoiced IS NULL OR (CASE WHEN ISNULL(p.plusu_numero_fact_titular, 0) > 0 THEN 1 ELSE 0 END) = @bitInvoiced)
    ORDER BY p.plusu_fecha_compra DESC;
END
GO
