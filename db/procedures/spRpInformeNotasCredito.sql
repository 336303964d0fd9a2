-- dbo.spRpInformeNotasCredito: the credit notes (CreditNote) made between two days (text; '' no limit), of branch
-- @branchId (0: all), of the branches of company @strNit ('0' or '': all), of client @clientId ('' all), of the
-- invoices of plan @Plan ('0' or '': all), of invoice @txtNfactura ('' all), with their concept, value, VAT and total.
-- Caller: InformeBll.GetInformeDeNotasCredito (no page calls it yet).
CREATE PROCEDURE dbo.spRpInformeNotasCredito
    @gymId INT,
    @strNit VARCHAR(50) = '0',
    @branchId INT = 0,
    @clientId VARCHAR(20) = '',
    @dfechaInicialDeCreacion VARCHAR(20) = '',
    @dfechaFinalDeCreacion VARCHAR(20) = '',
    @Plan VARCHAR(20) = '0',
    @txtNfactura VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @desde DATETIME, @hasta DATETIME;
    IF ISNULL(@dfechaInicialDeCreacion, '') <> '' SET @desde = CAST(@dfechaInicialDeCreacion AS DATETIME);
    IF ISNULL(@dfechaFinalDeCreacion, '') <> '' SET @hasta = CAST(@dfechaFinalDeCreacion AS DATETIME);

    SELECT cn.CreditNoteID, cn.NumeroNotaCredito, cn.CreationDate, cn.ClientID, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, s.suc_strNombre AS Sucursal,
           cn.InvoiceID AS Factura, p.pla_descripc AS [Plan], cc.Description AS Concepto, cn.CreditNoteValue, cn.CreditNoteValueIVA, cn.CreditNoteTotalValue,
           cn.Comment, cn.CreationUser
    FROM dbo.CreditNote cn
    LEFT JOIN dbo.ConceptCreditNote cc ON cc.ConceptCreditNoteID = cn.ConceptCreditNoteID
    LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = cn.GYMID AND pu.plusu_numero_fact = cn.InvoiceID
          AND pu.plusu_fkdia_codigo = cn.DianID AND pu.plusu_sucursal = cn.BranchID
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = cn.GYMID AND c.cli_identifi = cn.ClientID
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = cn.GYMID AND s.suc_intpkIdentificacion = cn.BranchID
    WHERE cn.GYMID = @gymId
      AND (ISNULL(@branchId, 0) = 0 OR cn.BranchID = @branchId)
      AND (ISNULL(@strNit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @strNit)
      AND (ISNULL(@clientId, '') = '' OR cn.ClientID = @clientId)
      AND (@desde IS NULL OR CAST(cn.CreationDate AS DATE) >= CAST(@desde AS DATE))
      AND (@hasta IS NULL OR CAST(cn.CreationDate AS DATE) <= CAST(@hasta AS DATE))
      AND (ISNULL(@Plan, '0') IN ('0', '') OR CAST(pu.plusu_codigo_plan AS VARCHAR(20)) = @Plan)
      AND (ISNULL(@txtNfactura, '') = '' OR CAST(cn.InvoiceID AS VARCHAR(20)) = @txtNfactura)
    ORDER BY cn.CreationDate;
END
GO
