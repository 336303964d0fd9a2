-- dbo.vw_CobrosAdicionalesFactura: the additional charges of the invoices, wherever they are written: the charge lines of
-- the site's sale (gim_planes_usuario_Detalle, 'COBRO ADICIONAL') and the charges the desktop sends (gim_cobro_factura),
-- with the charge's code as text. Read by sp_InformeVentasConsolidado and the additional-charge reports
-- (spRptCobrosAdicionales_clasificacion, spRptCobrosAdicionales_Inactivo, spRptCobrosAdicionalesMWeb).
CREATE VIEW [dbo].[vw_CobrosAdicionalesFactura]
AS
SELECT d.cdgimnasio, d.Numero_de_factura, d.intSucursal, d.intCodigo_DIAN, CAST(d.Codigo_producto AS VARCHAR(20)) AS Codigo_producto,
       d.Descripcion, d.Total, d.Iva_Venta
FROM dbo.gim_planes_usuario_Detalle d WHERE d.Tipo_producto = 'COBRO ADICIONAL'
UNION ALL
SELECT c.cdgimnasio, c.numero_fact_cobro, c.cobro_sucursal, c.cob_fkdia_codigo, LTRIM(RTRIM(c.nro_cobro_factura)),
       c.nro_cobro_factura, CAST(c.cobro_valor AS FLOAT), CAST(NULLIF(LTRIM(RTRIM(c.Iva_venta)), '') AS FLOAT)
FROM dbo.gim_cobro_factura c;
GO
