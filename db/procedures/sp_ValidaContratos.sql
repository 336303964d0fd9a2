-- dbo.sp_ValidaContratos: the checks and lists of contract signing, by @strAccion (callers: ContratoFirmaBll ConsultaSp,
-- from Empleado/Informacion SignContracts, ContratoDigitalFirma and ContratoSuprema, FirmaVirtual/FirmadeContratoVirtual
-- and the kiosk's signing pages). @strIdentificacion is the client (SELECCIONACOBROADIFACT: the invoice number),
-- @tipocontrato the contract type (gim_contrato.int_fkTipoContrato; 0, any). A current invoice is one of
-- gim_planes_usuario not annulled whose end date is today or later.
--   SELECCIONACLIENTEFACT, SELECCIONARFACPLAN: the client's invoices not annulled, newest first: Dian, Factura,
--     Fecha_Compra, Producto (the plan), Cobro and codcobro (an additional charge the invoice carries, gim_cobro_factura).
--   SELECCIONACOBROADIFACT: the additional charges of invoice @strIdentificacion: codcobro, Cobro.
--   VALIDARCONTRATOVIGENCIA: a row when the gym has an active contract of the type (type 4, the contract of plans:
--     the client's current invoices not yet signed with it).
--   VALIDARREQUIEREFIRMAVIGENCIA: the client's current invoices.
--   VALIDARCONTRATOFIRMADO: the client's signed contracts of the type for a current invoice.
--   VALIDARREQUIEREFIRMA: the client's current invoices not yet signed for the type, each with CLIENTE, cli_identifi,
--     plusu_numero_fact, tipo (the plan), Tipo_plan (1, an invoice), plusu_sucursal, plusu_fkdia_codigo and IDPlan.
CREATE PROCEDURE dbo.sp_ValidaContratos
    @strAccion VARCHAR(50),
    @strIdentificacion VARCHAR(50),
    @tipocontrato INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    -- gim_detalle_contrato keeps the client's document as a number.
    DECLARE @documento FLOAT = CASE WHEN ISNUMERIC(@strIdentificacion) = 1 THEN CAST(@strIdentificacion AS FLOAT) END;

    IF @strAccion IN ('SELECCIONACLIENTEFACT', 'SELECCIONARFACPLAN')
    BEGIN
        SELECT P.plusu_fkdia_codigo AS Dian, P.plusu_numero_fact AS Factura, P.plusu_fecha_compra AS Fecha_Compra,
               PL.pla_descripc AS Producto, ISNULL(CA.detalle_cobro, '') AS Cobro, ISNULL(CA.nro_cobro, 0) AS codcobro
        FROM dbo.gim_planes_usuario P
        LEFT JOIN dbo.gim_planes PL ON PL.pla_codigo = P.plusu_codigo_plan AND PL.cdgimnasio = P.cdgimnasio
        LEFT JOIN dbo.gim_cobro_factura CF ON CF.numero_fact_cobro = P.plusu_numero_fact AND CF.cob_fkdia_codigo = P.plusu_fkdia_codigo
             AND CF.cobro_sucursal = P.plusu_sucursal AND CF.cdgimnasio = P.cdgimnasio
        LEFT JOIN dbo.gim_cobros_adicionales CA ON CAST(CA.nro_cobro AS VARCHAR(20)) = CF.nro_cobro_factura AND CA.cdgimnasio = CF.cdgimnasio
             AND CA.cobro_adi_sucursal = CF.cobro_sucursal
        WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_identifi_cliente = @strIdentificacion AND ISNULL(P.plusu_est_anulada, 0) = 0
        ORDER BY P.plusu_fecha_compra DESC;
    END
    ELSE IF @strAccion = 'SELECCIONACOBROADIFACT'
    BEGIN
        SELECT CA.nro_cobro AS codcobro, CA.detalle_cobro AS Cobro
        FROM dbo.gim_cobro_factura CF
        INNER JOIN dbo.gim_cobros_adicionales CA ON CAST(CA.nro_cobro AS VARCHAR(20)) = CF.nro_cobro_factura AND CA.cdgimnasio = CF.cdgimnasio
             AND CA.cobro_adi_sucursal = CF.cobro_sucursal
        WHERE CF.cdgimnasio = @cdgimnasio AND CAST(CF.numero_fact_cobro AS VARCHAR(20)) = @strIdentificacion;
    END
    ELSE IF @strAccion = 'VALIDARCONTRATOVIGENCIA' AND @tipocontrato = 4
    BEGIN
        -- The contract of plans has no gim_contrato row (the contract data pages leave type 4 out; its text is the
        -- plan's, gim_planes.pla_PlantContrato): it is in force for each current invoice of the client not yet
        -- signed with it.
        SELECT 4 AS cont_codigo, 4 AS int_fkTipoContrato, P.plusu_numero_fact
        FROM dbo.gim_planes_usuario P
        WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_identifi_cliente = @strIdentificacion AND ISNULL(P.plusu_est_anulada, 0) = 0
          AND CAST(P.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE)
          AND NOT EXISTS (SELECT 1 FROM dbo.gim_detalle_contrato D
                          WHERE D.cdgimnasio = P.cdgimnasio AND D.dtcont_numero_plan = P.plusu_numero_fact AND D.dtcont_sucursal_plan = P.plusu_sucursal
                            AND D.dtcont_fkdia_codigo = P.plusu_fkdia_codigo AND D.dtcont_doc_cliente = @documento AND D.dtcont_FKcontrato = 4);
    END
    ELSE IF @strAccion = 'VALIDARCONTRATOVIGENCIA'
    BEGIN
        SELECT C.cont_codigo, C.int_fkTipoContrato
        FROM dbo.gim_contrato C
        WHERE C.cdgimnasio = @cdgimnasio AND C.int_fkTipoContrato = @tipocontrato AND C.cont_activar = 1;
    END
    ELSE IF @strAccion = 'VALIDARREQUIEREFIRMAVIGENCIA'
    BEGIN
        SELECT P.plusu_numero_fact, P.plusu_sucursal, P.plusu_fkdia_codigo
        FROM dbo.gim_planes_usuario P
        WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_identifi_cliente = @strIdentificacion AND ISNULL(P.plusu_est_anulada, 0) = 0
          AND CAST(P.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE);
    END
    ELSE IF @strAccion = 'VALIDARCONTRATOFIRMADO'
    BEGIN
        SELECT D.dtcont_numcontrato, D.dtcont_numero_plan
        FROM dbo.gim_detalle_contrato D
        INNER JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = D.cdgimnasio AND P.plusu_numero_fact = D.dtcont_numero_plan
             AND P.plusu_sucursal = D.dtcont_sucursal_plan AND P.plusu_fkdia_codigo = D.dtcont_fkdia_codigo
        WHERE D.cdgimnasio = @cdgimnasio AND D.dtcont_doc_cliente = @documento AND D.dtcont_FKcontrato = @tipocontrato
          AND ISNULL(P.plusu_est_anulada, 0) = 0 AND CAST(P.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE);
    END
    ELSE IF @strAccion = 'VALIDARREQUIEREFIRMA'
    BEGIN
        SELECT LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS CLIENTE,
               CL.cli_identifi, P.plusu_numero_fact, PL.pla_descripc AS tipo, 1 AS Tipo_plan, P.plusu_sucursal, P.plusu_fkdia_codigo,
               P.plusu_codigo_plan AS IDPlan
        FROM dbo.gim_planes_usuario P
        INNER JOIN dbo.gim_clientes CL ON CL.cli_identifi = P.plusu_identifi_cliente AND CL.cdgimnasio = P.cdgimnasio
        LEFT JOIN dbo.gim_planes PL ON PL.pla_codigo = P.plusu_codigo_plan AND PL.cdgimnasio = P.cdgimnasio
        WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_identifi_cliente = @strIdentificacion AND ISNULL(P.plusu_est_anulada, 0) = 0
          AND CAST(P.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE)
          AND NOT EXISTS (SELECT 1 FROM dbo.gim_detalle_contrato D
                          WHERE D.cdgimnasio = P.cdgimnasio AND D.dtcont_numero_plan = P.plusu_numero_fact AND D.dtcont_sucursal_plan = P.plusu_sucursal
                            AND D.dtcont_fkdia_codigo = P.plusu_fkdia_codigo AND D.dtcont_doc_cliente = @documento
                            AND (@tipocontrato = 0 OR D.dtcont_FKcontrato = @tipocontrato))
        ORDER BY P.plusu_fecha_vcto DESC;
    END
END
GO
