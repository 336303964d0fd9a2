-- dbo.spFacturas_EncabezadoP: one invoice of the client (number @fact of resolution @coddian) for the billing screens'
-- invoice detail (Modulo/Facturacion listadatosFactura, Informacion/Facturacion CargarDetalleFacturaEnc): one row for
-- each line of the invoice (gim_planes_usuario_Detalle; the header alone when it has none), with the client's data
-- and group, the header's values, states and dates, and the line's product. Columns as the callers read them:
-- factotal/factiva/factdesc are the header's value before VAT, VAT and discount; tipo is "Plan" for the plan line;
-- Congelacion the header's frozen days; planTipo the plan's type (M days, T tickets); fechagen the purchase date;
-- empresa the client company (NIT) the invoice is for.
CREATE PROCEDURE dbo.spFacturas_EncabezadoP
    @cdgimnasio INT,
    @fact VARCHAR(20),
    @coddian INT,
    @Cedula VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT LTRIM(RTRIM(p.plusu_identifi_cliente)) AS identificacion,
           ISNULL(c.cli_mail, '') AS mail,
           ISNULL(c.cli_mail, '') AS correo,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre_cliente,
           ISNULL(c.cli_telefono, '') AS telefono,
           ISNULL(c.cli_GrupoFamiliar, 0) AS grupof,
           ISNULL(g.gim_descripcion_grupo, '') AS grupo,
           ISNULL(s.subg_charnombre, '') AS subgrupo,
           ISNULL(s.subg_decdescuento, 0) AS subgrupodescuento,
           p.plusu_numero_fact AS factura,
           p.plusu_fkdia_codigo AS resolucioncod,
           ISNULL(d.Codigo_producto, p.plusu_codigo_plan) AS codplan,
           ISNULL(d.Iva_Venta, p.plusu_valor_iva) AS ivaplan,
           CASE WHEN d.id IS NULL OR d.bitEsPlan = 1 THEN 'Plan' ELSE ISNULL(d.Tipo_producto, '') END AS tipo,
           ISNULL(p.plusu_bitBolsaDinero, 0) AS bitBolsaDinero,
           '' AS ElectronicState,
           p.plusu_fecha_compra AS fechagen,
           p.TechnologicalSupplierID AS TechnologicalSupplier,
           p.isElectronicInvoicing,
           ISNULL(p.DocumentID, '') AS DocumentID,
           ISNULL(p.CUFE, '') AS CUFE,
           '' AS ResponseXML,
           ISNULL(p.plusu_valor, 0) AS factotal,
           ISNULL(p.plusu_valor_iva, 0) AS factiva,
           ISNULL(p.plusu_descuento, 0) AS factdesc,
           ISNULL(p.plusu_Cantidad, 1) AS factcant,
           p.plusu_sucursal AS factsucursalven,
           p.plusu_intfkSucursalPlan AS factsucurplan,
           ISNULL(p.plusu_est_anulada, 0) AS factEAnulada,
           ISNULL(p.plusu_descripc_anulada, '') AS factdescripcion,
           ISNULL(p.plusu_est_copia, 0) AS factEcopia,
           ISNULL(p.plusu_avisado, 0) AS factEAvisado,
           ISNULL(p.plusu_est_impreso, 0) AS factEImpresa,
           ISNULL(p.bitfechaini, 0) AS bitfechaini,
           ISNULL(p.bitfechaven, 0) AS bitfechaven,
           ISNULL(p.bitweb, 0) AS bitweb,
           ISNULL(d.cantidad_venta, p.plusu_Cantidad) AS cantidadVent,
           ISNULL(r.dia_prefijo, '') AS prefijo,
           ISNULL(p.Cuentas_de_Libro_Mayor, '') AS Cuentas_de_Libro_Mayor,
           ISNULL(p.Uso_de_Comprobantes, '') AS Uso_de_Comprobantes,
           ISNULL(p.Esquema_Tributos_Fiscales, '') AS Esquema_Tributos_Fiscales,
           ISNULL(p.Moneda, '') AS Moneda,
           ISNULL(p.Condiciones_de_pago, '') AS Condiciones_de_pago,
           ISNULL(p.plusu_comercial, 0) AS comercial,
           CASE WHEN ISNULL(p.plusu_dias_congelados, 0) > 0 THEN CAST(p.plusu_dias_congelados AS VARCHAR(10)) ELSE '' END AS Congelacion,
           p.plusu_fecha_inicio AS fechaini,
           p.plusu_fecha_vcto AS fechafin,
           p.plusu_fecha_anulada AS factFechaAnu,
           ISNULL(p.plusu_tiq_disponible, 0) AS factTiquetesDisp,
           ISNULL(p.plusu_intcantidadtotaltiquetes, 0) AS facttiquetesentradas,
           ISNULL(pl.pla_tipo, '') AS planTipo,
           ISNULL(p.plusu_empresasclientes, '') AS empresa,
           ISNULL(p.plusu_strAutorizacion, '') AS autorizacion,
           ISNULL(p.url_ride, '') AS url_ride
    FROM dbo.gim_planes_usuario p
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = p.cdgimnasio AND c.cli_identifi = p.plusu_identifi_cliente
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_subgrupos s ON s.cdgimnasio = c.cdgimnasio AND s.subg_intcodigo = c.cli_intcodigo_subgrupo
    LEFT JOIN dbo.gim_planes_usuario_Detalle d ON d.cdgimnasio = p.cdgimnasio AND d.Numero_de_factura = p.plusu_numero_fact AND d.intCodigo_DIAN = p.plusu_fkdia_codigo
    LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan
    LEFT JOIN dbo.gim_dian r ON r.cdgimnasio = p.cdgimnasio AND r.dia_codigo = p.plusu_fkdia_codigo
    WHERE p.cdgimnasio = @cdgimnasio
      AND p.plusu_numero_fact = CAST(@fact AS INT)
      AND p.plusu_fkdia_codigo = @coddian
      AND (ISNULL(@Cedula, '') = '' OR p.plusu_identifi_cliente = @Cedula)
    ORDER BY d.id;
END
GO
