-- dbo.vw_consultafactura2: mapped by vw_consultafactura2 (001_NorriVoCore/src/DAL/vw_consultafactura2.cs)
-- Its class maps no column; it returns the columns of its sibling vw_consultafactura: plan invoices with names.
CREATE VIEW [dbo].[vw_consultafactura2]
AS
SELECT
    pu.plusu_numero_fact AS [NRO],
    pu.plusu_codigo_plan AS [CodPlan],
    p.pla_descripc AS [PRODUCTO],
    pu.plusu_identifi_cliente AS [Documento],
    ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS [CLIENTE],
    pu.cdgimnasio AS [cdgimnasio],
    pu.plusu_fecha_compra AS [plusu_fecha_compra],
    pu.plusu_valor AS [VALOR],
    pu.plusu_valor_iva AS [IVA],
    ISNULL(pu.plusu_valor, 0) + ISNULL(pu.plusu_valor_iva, 0) AS [TOTAL],
    ISNULL(eu.emp_nombre, '') + ' ' + ISNULL(eu.emp_primer_apellido, '') + ' ' + ISNULL(eu.emp_segundo_apellido, '') AS [Empleado],
    ISNULL(ec.emp_nombre, '') + ' ' + ISNULL(ec.emp_primer_apellido, '') + ' ' + ISNULL(ec.emp_segundo_apellido, '') AS [Comercial],
    pu.plusu_est_anulada AS [Anulada],
    CONVERT(VARCHAR(10), pu.plusu_fecha_anulada, 103) AS [FechaAnulada],
    CAST(CASE WHEN pu.plusu_fecha_vcto < CAST(GETDATE() AS DATE) THEN 1 ELSE 0 END AS BIT) AS [Finalizado],
    'Factura' AS [TipoVenta],
    pu.plusu_strAutorizacion AS [Autorizacion],
    ISNULL(pu.plusu_nueva_factura, 0) AS [Resolucion],
    pu.plusu_descripc_anulada AS [Observaciones],
    CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_clientesDebAutom da WHERE CAST(CAST(da.cliDA_identifi AS BIGINT) AS VARCHAR(15)) = pu.plusu_identifi_cliente AND da.cdgimnasio = pu.cdgimnasio AND da.cliDA_AutorizaDebAutom = 1) THEN 'S' ELSE 'N' END AS [DebitoAutomatico]
FROM dbo.gim_planes_usuario pu
    INNER JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_clientes c ON c.cli_identifi = pu.plusu_identifi_cliente AND c.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_empleados eu ON eu.emp_identifi = pu.plusu_usuario AND eu.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_empleados ec ON CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(15)) = ec.emp_identifi AND ec.cdgimnasio = pu.cdgimnasio
WHERE ISNULL(p.pla_cortesia, 0) = 0;
GO
