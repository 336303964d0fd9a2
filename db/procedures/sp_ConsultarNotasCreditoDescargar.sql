-- dbo.sp_ConsultarNotasCreditoDescargar: a credit note as the credit notes page hands it to the electronic invoicing
-- provider (CreditNotes.ConsultarNotasCreditoDescargar, after SaveCreditNote answered "SeFactura,<note number>,<url>"
-- for an invoice of provider 5), in three result sets read by ConvertDataTableToListEntity into eDocumentToSend,
-- eDocumentDetail and ePaymentMethodDetail (columns named as their properties):
--   1. the note (CreditNote, @notacredito its NumeroNotaCredito) of gym @GYMID, branches @strBranches (a branch or a
--      comma list; '' or '0': all) and client @ClientID ('' or '0': all), with the client, the branch's provider token
--      and establishment, and the invoice it credits (documentType 'NCT');
--   2. its lines (CreditNoteDetail: the plan or additional charge credited, at the invoice resolution's tax rate);
--   3. the payments of the invoice it credits (gim_detalle_factura with the payment form), electronicDocumentId being
--      the invoice number as the page matches them.
CREATE PROCEDURE dbo.sp_ConsultarNotasCreditoDescargar
    @GYMID INT,
    @notacredito VARCHAR(20),
    @strBranches VARCHAR(MAX),
    @ClientID VARCHAR(15)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT N.GYMID, N.CreditNoteID, N.BranchID, N.DianID, N.InvoiceID, N.NumeroNotaCredito
    INTO #notas
    FROM dbo.CreditNote N
    WHERE N.GYMID = @GYMID
      AND CAST(N.NumeroNotaCredito AS VARCHAR(20)) = LTRIM(RTRIM(@notacredito))
      AND (ISNULL(@strBranches, '') IN ('', '0') OR ',' + REPLACE(@strBranches, ' ', '') + ',' LIKE '%,' + CAST(N.BranchID AS VARCHAR(20)) + ',%')
      AND (ISNULL(@ClientID, '') IN ('', '0') OR N.ClientID = @ClientID);

    SELECT N.GYMID AS gymId, N.BranchID AS branchId, N.DianID AS dian, N.InvoiceID AS invoiceId, N.NumeroNotaCredito AS electronicDocumentId,
           N.NumeroNotaCredito AS invoiceNumber, N.CreditNoteID AS CrediTNoteID, N.ConceptCreditNoteID, N.ConceptCreditNoteID AS ConceptoNotaCredito,
           'NCT' AS documentType, 'P' AS documentState, 'Nota de crédito' AS documentDescription, 'CLI' AS registerType,
           N.CreationDate AS creditNoteDate, N.CreationDate AS creationDate, N.CreditNoteValue AS value, N.CreditNoteValue AS subTotal,
           N.CreditNoteValueIVA AS VATValue, ISNULL(N.Comment, '') AS observations, N.DocumentID, N.TechnologicalSupplierID,
           N.bitDocumentoElectronicoNC, ISNULL(P.DocumentID, '') AS invoiceDocumentId, P.CUFE,
           ISNULL(S.apiTokenForTechnologicalSupplier, '') AS apiToken,
           ISNULL(N.EstablishmentInvoiceNumber, ISNULL(S.EstablishmentInvoiceNumber, '')) AS EstablishmentInvoiceNumberBranch,
           ISNULL(N.InvoiceNumber, '') AS facturero, D.dia_prefijo AS prefix, CAST(D.dia_iva_por AS FLOAT) AS IVAPercent,
           N.ClientID AS Identification, N.ClientID AS stringIdentification, CAST(C.TypePersonID AS VARCHAR(10)) AS PersonTypeID,
           LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS clientName,
           C.cli_nombres AS clientFirstName, LTRIM(RTRIM(ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS clientFamilyName,
           ISNULL(C.cli_celular, C.cli_telefono) AS Telephone, C.cli_celular AS celularCliente, C.cli_mail AS Email,
           C.cli_direccio AS clientAddress, C.cli_direccio AS direccionCliente, G.gim_direccion AS companyAddress, G.gim_nit AS gim_nit,
           CAST(0 AS BIT) AS companyInvoice, CAST(0 AS BIT) AS bitIsForeign
    FROM #notas X
    INNER JOIN dbo.CreditNote N ON N.GYMID = X.GYMID AND N.CreditNoteID = X.CreditNoteID
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = N.GYMID AND C.cli_identifi = N.ClientID
    LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = N.GYMID AND S.suc_intpkIdentificacion = N.BranchID
    LEFT JOIN dbo.gim_gimnasio G ON G.cdgimnasio = N.GYMID
    LEFT JOIN dbo.gim_dian D ON D.cdgimnasio = N.GYMID AND D.dia_codigo = N.DianID
    LEFT JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = N.GYMID AND P.plusu_numero_fact = N.InvoiceID AND P.plusu_fkdia_codigo = N.DianID;

    SELECT X.GYMID AS gymId, X.BranchID AS branchId, X.DianID AS dian, X.NumeroNotaCredito AS electronicDocumentId,
           DT.ProductID AS ItemCode, CASE WHEN DT.IsProduct = 1 THEN CA.detalle_cobro ELSE PL.pla_descripc END AS Name,
           1 AS Quantity, DT.CreditNoteValue AS Price, DT.CreditNoteValue AS RealPrice, CAST(0 AS FLOAT) AS discount,
           CAST(0 AS FLOAT) AS discountFactura, CAST(ISNULL(D.dia_iva_por, 0) AS FLOAT) AS IVAPercent, DT.CreditNoteValueIVA AS ivaValue,
           DT.IsProduct AS isProduct, CAST(DT.ProductID AS VARCHAR(20)) AS equivalenceCode
    FROM #notas X
    INNER JOIN dbo.CreditNoteDetail DT ON DT.GYMID = X.GYMID AND DT.CreditNoteID = X.CreditNoteID
    LEFT JOIN dbo.gim_dian D ON D.cdgimnasio = X.GYMID AND D.dia_codigo = X.DianID
    LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = DT.GYMID AND PL.pla_codigo = DT.ProductID AND DT.IsProduct = 0
    LEFT JOIN dbo.gim_cobros_adicionales CA ON CA.cdgimnasio = DT.GYMID AND CA.nro_cobro = DT.ProductID AND CA.cobro_adi_sucursal = X.BranchID AND DT.IsProduct = 1
    ORDER BY DT.CreditNoteDetailID;

    SELECT X.GYMID AS gymId, X.BranchID AS branchId, X.DianID AS dian, X.InvoiceID AS electronicDocumentId,
           F.det_codigo_pago AS paymentMethodDetailId, FP.pag_codigo_web AS paymentMethodDetailEquivalence,
           FP.pag_codigo_web AS FormaDePagoEquivalencia, ISNULL(FP.pag_tipo, 0) AS codigoDetipoFormaDePago,
           F.det_valor_pago AS value, F.det_comprobante_fp AS voucher, F.NumerodeLote AS lote, CAST(NULL AS VARCHAR(20)) AS pingType,
           F.Codigo_del_banco AS idCuentaPlataformaExterna, P.plusu_fecha_compra AS fechaCreacion
    FROM #notas X
    INNER JOIN dbo.gim_detalle_factura F ON F.cdgimnasio = X.GYMID AND F.det_factura = X.InvoiceID AND F.det_fkdia_codigo = X.DianID
    LEFT JOIN dbo.gim_formas_pago FP ON FP.cdgimnasio = F.cdgimnasio AND FP.pag_codigo = F.det_codigo_pago
    LEFT JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = X.GYMID AND P.plusu_numero_fact = X.InvoiceID AND P.plusu_fkdia_codigo = X.DianID
    ORDER BY F.det_numero;
END
GO
