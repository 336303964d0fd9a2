-- dbo.spCreditNote: the credit notes of the staff's credit notes page (Empleado/Modulo/CreditNotes), by @action
-- (callers: CreditNotesBLL and CodigosNotaCreditosBLL). A note (CreditNote) credits part or all of an invoice
-- (gim_planes_usuario, @InvoiceID its number under resolution @DianID) in lines (CreditNoteDetail): the plan sold
-- (IsProduct 0, ProductID the plan) and the additional charges the invoice carries (gim_cobro_factura, IsProduct 1,
-- ProductID the charge). Notes are numbered by gym and branch (NumeroNotaCredito); CreditNoteID counts by gym.
--   SelectToGrid: the branch's notes, by date of making (@initialdate, @finaldate, yyyy/MM/dd, '' none), invoice
--     (@InvoiceID, 0 none), client (@ClientID, '0' none) and note number (@CreditNoteID, 0 none).
--   SelectProducts: the invoice's lines with what notes already credited of each.
--   LastCretidNote: the number the branch's next note takes.
--   SelectInvoiceByID: the invoice with its client and plan.
--   Insert: saves the note and its lines (@CreditNoteDetail, table type dbo.ttCreditNoteDetail with the columns of
--     DataInvoiceDetailSave) and answers its NumeroNotaCredito and CreditNoteID.
--   GetSpecificCreditNote, GetSpecificCreditNoteDetail: one note (@CreditNoteID) and its lines.
--   ImpCreditNotes: the print of one note (@CreditNoteID): the note with the gym's name, NIT, address, phone and
--     city, then its lines.
CREATE TYPE dbo.ttCreditNoteDetail AS TABLE (
    CreditNoteDetailID INT,
    CreditNoteID INT,
    GYMID INT,
    ProductID INT,
    IsProduct BIT,
    MaxValueCreditNote REAL,
    CreditNoteValue REAL,
    CreditNoteValueIVA REAL
);
GO
CREATE PROCEDURE dbo.spCreditNote
    @action VARCHAR(50),
    @GYMID INT,
    @BranchID INT = 0,
    @initialdate VARCHAR(10) = '',
    @finaldate VARCHAR(10) = '',
    @InvoiceID INT = 0,
    @ClientID VARCHAR(15) = '0',
    @CreditNoteID INT = 0,
    @DianID INT = 0,
    @ConceptCreditNoteID INT = 0,
    @CreditNoteValue FLOAT = 0,
    @CreditNoteValueIVA FLOAT = 0,
    @CreditNoteTotalValue FLOAT = 0,
    @Comment VARCHAR(MAX) = NULL,
    @CreationUser VARCHAR(MAX) = NULL,
    @EstablishmentInvoiceNumber VARCHAR(MAX) = NULL,
    @InvoiceNumber VARCHAR(MAX) = NULL,
    @bitDocumentoElectronicoNC BIT = NULL,
    @CreditNoteDetail dbo.ttCreditNoteDetail READONLY
AS
BEGIN
    IF @action = 'SelectToGrid'
    BEGIN
        SELECT N.CreditNoteID, N.NumeroNotaCredito, N.InvoiceNumber, N.EstablishmentInvoiceNumber, N.ClientID AS Documento,
               LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS Nombre_Cliente,
               N.InvoiceID AS Factura, S.suc_strNombre AS [Sucursal de la factura], N.CreationDate AS [Fecha de elaboración],
               CONVERT(VARCHAR(10), N.CreationDate, 103) AS [Fecha de elaboración sin horas], N.CreditNoteTotalValue AS [Valor total]
        FROM dbo.CreditNote N
        LEFT JOIN dbo.gim_clientes CL ON CL.cdgimnasio = N.GYMID AND CL.cli_identifi = N.ClientID
        LEFT JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = N.GYMID AND P.plusu_numero_fact = N.InvoiceID AND P.plusu_fkdia_codigo = N.DianID
        LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = P.cdgimnasio AND S.suc_intpkIdentificacion = P.plusu_sucursal
        WHERE N.GYMID = @GYMID AND N.BranchID = @BranchID
          AND (ISNULL(@initialdate, '') = '' OR CAST(N.CreationDate AS DATE) >= CAST(@initialdate AS DATE))
          AND (ISNULL(@finaldate, '') = '' OR CAST(N.CreationDate AS DATE) <= CAST(@finaldate AS DATE))
          AND (ISNULL(@InvoiceID, 0) = 0 OR N.InvoiceID = @InvoiceID)
          AND (ISNULL(@ClientID, '0') IN ('0', '') OR N.ClientID = @ClientID)
          AND (ISNULL(@CreditNoteID, 0) = 0 OR N.NumeroNotaCredito = @CreditNoteID)
        ORDER BY N.CreationDate DESC;
    END
    ELSE IF @action = 'SelectProducts'
    BEGIN
        SELECT P.plusu_codigo_plan AS [Código], CAST(0 AS BIT) AS Isproduct, PL.pla_descripc AS Producto,
               ISNULL(P.plusu_valor, 0) AS [Valor Venta], ISNULL(P.plusu_valor_iva, 0) AS IVA,
               ISNULL(C.credito, 0) AS [Valor Nota Crédito], ISNULL(P.plusu_valor, 0) - ISNULL(C.credito, 0) AS [Valor Restado],
               CASE WHEN ISNULL(P.plusu_valor, 0) - ISNULL(C.credito, 0) > 0 THEN 'SI' ELSE 'NO' END AS [Aplicar NC], '' AS NombreFamiliar
        FROM dbo.gim_planes_usuario P
        LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = P.cdgimnasio AND PL.pla_codigo = P.plusu_codigo_plan
        LEFT JOIN (SELECT D.ProductID, SUM(D.CreditNoteValue) AS credito
                   FROM dbo.CreditNote N INNER JOIN dbo.CreditNoteDetail D ON D.GYMID = N.GYMID AND D.CreditNoteID = N.CreditNoteID
                   WHERE N.GYMID = @GYMID AND N.InvoiceID = @InvoiceID AND N.DianID = @DianID AND D.IsProduct = 0
                   GROUP BY D.ProductID) C ON C.ProductID = P.plusu_codigo_plan
        WHERE P.cdgimnasio = @GYMID AND P.plusu_numero_fact = @InvoiceID AND P.plusu_fkdia_codigo = @DianID
        UNION ALL
        SELECT CA.nro_cobro, CAST(1 AS BIT), CA.detalle_cobro, CF.cobro_valor, ISNULL(CAST(CF.Iva_venta AS FLOAT), 0),
               ISNULL(C.credito, 0), CF.cobro_valor - ISNULL(C.credito, 0),
               CASE WHEN CF.cobro_valor - ISNULL(C.credito, 0) > 0 THEN 'SI' ELSE 'NO' END, ''
        FROM dbo.gim_cobro_factura CF
        INNER JOIN dbo.gim_cobros_adicionales CA ON CAST(CA.nro_cobro AS VARCHAR(20)) = CF.nro_cobro_factura AND CA.cdgimnasio = CF.cdgimnasio
             AND CA.cobro_adi_sucursal = CF.cobro_sucursal
        LEFT JOIN (SELECT D.ProductID, SUM(D.CreditNoteValue) AS credito
                   FROM dbo.CreditNote N INNER JOIN dbo.CreditNoteDetail D ON D.GYMID = N.GYMID AND D.CreditNoteID = N.CreditNoteID
                   WHERE N.GYMID = @GYMID AND N.InvoiceID = @InvoiceID AND N.DianID = @DianID AND D.IsProduct = 1
                   GROUP BY D.ProductID) C ON C.ProductID = CA.nro_cobro
        WHERE CF.cdgimnasio = @GYMID AND CF.numero_fact_cobro = @InvoiceID AND CF.cob_fkdia_codigo = @DianID;
    END
    ELSE IF @action = 'LastCretidNote'
    BEGIN
        SELECT ISNULL(MAX(N.NumeroNotaCredito), 0) + 1 AS NumeroNotaCredito
        FROM dbo.CreditNote N
        WHERE N.GYMID = @GYMID AND N.BranchID = @BranchID;
    END
    ELSE IF @action = 'SelectInvoiceByID'
    BEGIN
        SELECT LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS CLIENTE,
               P.plusu_numero_fact AS NUMERO_FACTURA, P.plusu_identifi_cliente AS DOCUMENTO, P.plusu_fkdia_codigo AS DIAN, P.plusu_codigo_plan AS COD_PLAN
        FROM dbo.gim_planes_usuario P
        LEFT JOIN dbo.gim_clientes CL ON CL.cdgimnasio = P.cdgimnasio AND CL.cli_identifi = P.plusu_identifi_cliente
        WHERE P.cdgimnasio = @GYMID AND P.plusu_numero_fact = @InvoiceID AND P.plusu_fkdia_codigo = @DianID;
    END
    ELSE IF @action = 'Insert'
    BEGIN
        DECLARE @id INT, @numero INT, @linea INT;
        SELECT @id = ISNULL(MAX(CreditNoteID), 0) + 1 FROM dbo.CreditNote WHERE GYMID = @GYMID;
        SELECT @numero = ISNULL(MAX(NumeroNotaCredito), 0) + 1 FROM dbo.CreditNote WHERE GYMID = @GYMID AND BranchID = @BranchID;
        SELECT @linea = ISNULL(MAX(CreditNoteDetailID), 0) FROM dbo.CreditNoteDetail WHERE GYMID = @GYMID;

        INSERT INTO dbo.CreditNote (CreditNoteID, GYMID, ClientID, InvoiceID, BranchID, DianID, ConceptCreditNoteID, CreditNoteValue, CreditNoteValueIVA,
                                    CreditNoteTotalValue, Comment, Modified, bits_replica, CreationUser, CreationDate, EstablishmentInvoiceNumber, InvoiceNumber,
                                    NumeroNotaCredito, bitDocumentoElectronicoNC)
        VALUES (@id, @GYMID, @ClientID, @InvoiceID, @BranchID, @DianID, @ConceptCreditNoteID, @CreditNoteValue, @CreditNoteValueIVA,
                @CreditNoteTotalValue, @Comment, 1, '111111111111111111111111111111', @CreationUser, GETDATE(), @EstablishmentInvoiceNumber, @InvoiceNumber,
                @numero, @bitDocumentoElectronicoNC);

        INSERT INTO dbo.CreditNoteDetail (CreditNoteDetailID, CreditNoteID, GYMID, ProductID, IsProduct, MaxValueCreditNote, Modified, bits_replica,
                                          CreditNoteValue, CreditNoteValueIVA)
        SELECT @linea + ROW_NUMBER() OVER (ORDER BY T.ProductID), @id, @GYMID, T.ProductID, T.IsProduct, T.MaxValueCreditNote, 1,
               '111111111111111111111111111111', T.CreditNoteValue, T.CreditNoteValueIVA
        FROM @CreditNoteDetail T
        WHERE T.CreditNoteValue > 0;

        SELECT @numero AS NumeroNotaCredito, @id AS CreditNoteID;
    END
    ELSE IF @action = 'GetSpecificCreditNote'
    BEGIN
        SELECT N.CreditNoteID, N.ClientID, N.ConceptCreditNoteID, N.CreditNoteValue, N.CreditNoteValueIVA, N.CreditNoteTotalValue, N.Comment,
               N.CreationDate, LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS ClientName,
               N.DianID, N.InvoiceID, N.NumeroNotaCredito, N.bitDocumentoElectronicoNC, N.InvoiceNumber, N.EstablishmentInvoiceNumber
        FROM dbo.CreditNote N
        LEFT JOIN dbo.gim_clientes CL ON CL.cdgimnasio = N.GYMID AND CL.cli_identifi = N.ClientID
        WHERE N.GYMID = @GYMID AND N.CreditNoteID = @CreditNoteID AND (ISNULL(@InvoiceID, 0) = 0 OR N.InvoiceID = @InvoiceID);
    END
    ELSE IF @action = 'ImpCreditNotes'
    BEGIN
        SELECT N.CreditNoteID, N.ClientID, N.CreditNoteValue, N.CreditNoteValueIVA, N.CreditNoteTotalValue, ISNULL(N.Comment, '') AS Comment, N.CreationDate,
               ISNULL(G.gim_nombre_gimnasio, '') AS GymName, ISNULL(G.gim_nit, '') AS Nit, ISNULL(G.gim_direccion, '') AS Direccion,
               ISNULL(G.gim_telefono, '') AS Telefono, ISNULL(CI.ciu_nombre, '') AS Ciudad
        FROM dbo.CreditNote N
        LEFT JOIN dbo.gim_gimnasio G ON G.cdgimnasio = N.GYMID
        LEFT JOIN dbo.gim_ciudades CI ON CI.cdgimnasio = G.cdgimnasio AND CI.ciu_codigo = G.gim_ciudad
        WHERE N.GYMID = @GYMID AND N.CreditNoteID = @CreditNoteID;
    END

    -- The lines of one note: GetSpecificCreditNoteDetail's answer, and the print's second table after its note.
    IF @action IN ('GetSpecificCreditNoteDetail', 'ImpCreditNotes')
        SELECT D.ProductID, CASE WHEN D.IsProduct = 1 THEN CA.detalle_cobro ELSE PL.pla_descripc END AS ProducName, D.IsProduct AS isProduct,
               D.CreditNoteValue, D.CreditNoteValueIVA
        FROM dbo.CreditNote N
        INNER JOIN dbo.CreditNoteDetail D ON D.GYMID = N.GYMID AND D.CreditNoteID = N.CreditNoteID
        LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = D.GYMID AND PL.pla_codigo = D.ProductID AND D.IsProduct = 0
        LEFT JOIN dbo.gim_cobros_adicionales CA ON CA.cdgimnasio = D.GYMID AND CA.nro_cobro = D.ProductID AND CA.cobro_adi_sucursal = N.BranchID AND D.IsProduct = 1
        WHERE N.GYMID = @GYMID AND N.CreditNoteID = @CreditNoteID AND (ISNULL(@InvoiceID, 0) = 0 OR N.InvoiceID = @InvoiceID);
END
GO
