-- dbo.vw_consultadeCortesia2: mapped by vw_consultadeCortesia2 (001_NorriVoCore/src/DAL/vw_consultadeCortesia2.cs); it returns every column the mapping reads (LINQ to SQL
-- selects them all). Courtesies: the plans of gim_planes_usuario_especiales that are no subscriber plan (plusu_bitAbonado),
-- with client, employee, adviser, branch names and payment forms.
-- The entry columns map as one-character text that is never null: they are empty here.
CREATE VIEW [dbo].[vw_consultadeCortesia2]
AS
SELECT
    pu.cdplusuesp AS [id],
    pu.plusu_numero_fact AS [NRO],
    pu.plusu_codigo_plan AS [CodPlan],
    p.pla_descripc AS [PRODUCTO],
    pu.plusu_identifi_cliente AS [Documento],
    ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS [CLIENTE],
    pu.cdgimnasio AS [cdgimnasio],
    pu.plusu_fecha_compra AS [plusu_fecha_compra],
    CONVERT(VARCHAR(10), pu.plusu_fecha_compra, 103) AS [F. COMPRA],
    SUBSTRING('ENEFEBMARABRMAYJUNJULAGOSEPOCTNOVDIC', MONTH(pu.plusu_fecha_compra) * 3 - 2, 3) AS [MES COMPRA],
    YEAR(pu.plusu_fecha_compra) AS [AÑO COMPRA],
    CONVERT(VARCHAR(10), pu.plusu_fecha_vcto, 103) AS [F. VENCIMIENTO],
    CONVERT(VARCHAR(10), pu.plusu_fecha_inicio, 103) AS [F. INICIO],
    pu.plusu_valor AS [VALOR],
    pu.plusu_valor_iva AS [IVA],
    ISNULL(pu.plusu_valor, 0) + ISNULL(pu.plusu_valor_iva, 0) AS [TOTAL],
    CASE WHEN p.pla_tipo = 'T' THEN 'Tiquetera' ELSE 'Mensual' END AS [Plan Tipo Tarifa],
    sp.suc_strNombre AS [Plan pertenece a],
    sv.suc_strNombre AS [Vendido en],
    ISNULL(eu.emp_nombre, '') + ' ' + ISNULL(eu.emp_primer_apellido, '') + ' ' + ISNULL(eu.emp_segundo_apellido, '') AS [Empleado],
    ISNULL(ec.emp_nombre, '') + ' ' + ISNULL(ec.emp_primer_apellido, '') + ' ' + ISNULL(ec.emp_segundo_apellido, '') AS [Comercial],
    pu.plusu_est_anulada AS [Anulada],
    CONVERT(VARCHAR(10), pu.plusu_fecha_anulada, 103) AS [FechaAnulada],
    CAST(CASE WHEN pu.plusu_fecha_vcto < CAST(GETDATE() AS DATE) THEN 1 ELSE 0 END AS BIT) AS [Finalizado],
    'Cortesia' AS [TipoVenta],
    cs.com_descripcion AS [Factura Como Supo],
    CONVERT(VARCHAR(10), c.cli_fecha_nacimien, 103) AS [Cliente - F Nac],
    DATEDIFF(YEAR, c.cli_fecha_nacimien, GETDATE()) AS [Cliente - Edad],
    CONVERT(VARCHAR(10), c.cli_fecha_ingreso, 103) AS [Cliente - F. Ingreso],
    c.cli_direccio AS [Cliente - Dirección],
    c.cli_mail AS [Cliente - Email],
    c.cli_telefono AS [Cliente - Telefono],
    c.cli_celular AS [Cliente - Celular],
    c.cli_fax AS [Cliente - Fax],
    c.cli_telefono_oficina AS [Cliente - Tel. Oficina],
    c.cli_rh AS [Cliente - Tipo Sangre],
    sx.sex_nombre AS [Cliente - Sexo],
    sc.suc_strNombre AS [Cliente - Sucursal],
    cc.com_descripcion AS [Cliente - Como Supo],
    pr.pro_descripc AS [Cliente - Profesión],
    ba.bar_descripcion AS [Cliente - Barrio],
    c.cli_numero_hijos AS [Cliente - Hijos],
    c.cli_universidad AS [Cliente - Universidad],
    ISNULL(ep.eps_nombre, c.cli_eps) AS [Cliente - EPS],
    hb.hob_nombre AS [Cliente - Hobbie Ppal],
    ni.niving_rango AS [Cliente - Nivel Ingreso],
    c.cli_strCampo1 AS [Cliente - Opcional 1],
    c.cli_strCampo2 AS [Cliente - Opcional 2],
    c.cli_strCampo3 AS [Cliente - Opcional 3],
    '' AS [Numero entradas durante ultima semana],
    '' AS [Promedio tiempo de permanencia durante plan vigente],
    CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales an WHERE an.cdgimnasio = pu.cdgimnasio AND an.plusu_identifi_cliente = pu.plusu_identifi_cliente
        AND ISNULL(an.plusu_est_anulada, 0) = 0 AND an.plusu_fecha_compra < pu.plusu_fecha_compra) THEN 'Renovada' ELSE 'Nueva' END AS [Factura Nueva o Renovada],
    pu.plusu_strAutorizacion AS [Autorizacion],
    pu.plusu_bitBolsaDinero AS [Bolsa de dinero],
    pu.plusu_fkdia_codigo AS [Resolucion],
    pu.plusu_descripc_anulada AS [Observaciones],
    CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_clientesDebAutom da WHERE CAST(CAST(da.cliDA_identifi AS BIGINT) AS VARCHAR(15)) = pu.plusu_identifi_cliente AND da.cdgimnasio = pu.cdgimnasio AND da.cliDA_AutorizaDebAutom = 1) THEN 'S' ELSE 'N' END AS [DebitoAutomatico],
    (SELECT fp.pag_descrip FROM dbo.gim_formas_pago fp WHERE fp.cdgimnasio = pu.cdgimnasio AND CAST(fp.pag_codigo AS VARCHAR(10)) = pu.plusu_forma_pago) AS [Formas de Pago]
FROM dbo.gim_planes_usuario_especiales pu
    LEFT JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_clientes c ON c.cli_identifi = pu.plusu_identifi_cliente AND c.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_empleados eu ON eu.emp_identifi = pu.plusu_usuario AND eu.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_empleados ec ON CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(15)) = ec.emp_identifi AND ec.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_sucursales sp ON sp.suc_intpkIdentificacion = ISNULL(pu.plusu_intfkSucursalPlan, pu.plusu_sucursal) AND sp.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_sucursales sv ON sv.suc_intpkIdentificacion = pu.plusu_sucursal AND sv.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_sucursales sc ON sc.suc_intpkIdentificacion = c.cli_sucursal AND sc.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_como_supo cs ON cs.com_numero = pu.plusu_com_numero AND cs.cdgimnasio = pu.cdgimnasio
    LEFT JOIN dbo.gim_como_supo cc ON cc.com_numero = c.cli_cod_como_supo AND cc.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_sexos sx ON sx.sex_codigo = c.cli_sexo AND sx.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_profesiones pr ON pr.pro_codigo = c.cli_profesion AND pr.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_barrios ba ON ba.bar_codigo = c.cli_barrio AND ba.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_eps ep ON CAST(ep.eps_codigo AS VARCHAR(100)) = c.cli_eps AND ep.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_hobbies hb ON hb.hob_codigo = c.cli_hob_codigo AND hb.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_nivel_ingresos ni ON ni.niving_codigo = c.cli_niving_codigo AND ni.cdgimnasio = c.cdgimnasio
WHERE ISNULL(pu.plusu_bitAbonado, 0) = 0;
GO
