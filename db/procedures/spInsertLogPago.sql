-- dbo.spInsertLogPago: the payment log of a gateway transaction (LogPagosBll.InsertLogPago, called after an approved
-- transaction is saved by the sign-up shop, Wompi recurrence, PlaceToPay and PayU token pages; they take 1 as success).
-- Writes a LogPagos row from the PEL_Transaccion of the reference (and its first PEL_TransaccionDetalle line) and, when
-- a state or description is sent, its first LogPagosDetalle line. Answers 1 when the row is written, 0 otherwise.
CREATE PROCEDURE dbo.spInsertLogPago
    @referenciatran VARCHAR(35),
    @cdgimnasio INT = NULL,
    @estado VARCHAR(50) = NULL,
    @descripcion VARCHAR(200) = NULL,
    @factura INT = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @logId INT;

    INSERT INTO dbo.LogPagos (Nombre, FechaMto, MetodoPago, MedioPago, Banco, PelTransaccion__IdTransaccion, Token,
                              PelTransaccion__Referencia, PlanId, SucursalId, GimnasioId, FacturaId, huerfano,
                              Identificacion, ValorSI, ValorCI, ValorASI, ValorACI)
    SELECT TOP 1 d.det_strNombrePlan, GETDATE(), t.tran_strTipoPago, t.tran_strMedioPago, t.tran_strNombreBanco,
           t.tran_intTransactionId, t.tran_strTokenUtilizado, t.tran_strReferencia, d.det_intIdPlan, d.det_intIdSucursal,
           t.cdgimnasio, @factura, 0, d.det_strIdentificacion, d.det_dcmValor_SI, d.det_dcmValor_CI,
           d.det_dcmValorAdi_SI, d.det_dcmValorAdi_CI
    FROM dbo.PEL_Transaccion t
    LEFT JOIN dbo.PEL_TransaccionDetalle d ON d.FK_strReferencia = t.tran_strReferencia AND d.cdgimnasio = t.cdgimnasio
    WHERE t.tran_strReferencia = @referenciatran AND (@cdgimnasio IS NULL OR t.cdgimnasio = @cdgimnasio);

    IF @@ROWCOUNT = 0
    BEGIN
        SELECT 0 AS resultado;
        RETURN;
    END

    SET @logId = SCOPE_IDENTITY();
    IF @estado IS NOT NULL OR @descripcion IS NOT NULL
        INSERT INTO dbo.LogPagosDetalle (LogPagos_LogId, FechaMto, Estado, Descripcion)
        VALUES (@logId, GETDATE(), @estado, @descripcion);

    SELECT 1 AS resultado;
END
GO
