-- dbo.spActualizaTransaccion: updates a gateway transaction of a gym by its reference (PEL_TransaccionesBll.
-- UpdateTransaccion), with the fields the caller sends; as updateTransaction does in the code, the row is marked for
-- every branch's replica again. Answers 1 when the row was updated, 0 when the reference is unknown (the caller then
-- throws).
CREATE PROCEDURE dbo.spActualizaTransaccion
    @tstrReferencia VARCHAR(32),
    @tintTransactionId INT = NULL,
    @tstrAutorizacion_CUS VARCHAR(MAX) = NULL,
    @tstrCodigoFranquicia VARCHAR(MAX) = NULL,
    @tstrReasonCode VARCHAR(MAX) = NULL,
    @tstrReasonText VARCHAR(MAX) = NULL,
    @tstrNombreBanco VARCHAR(MAX) = NULL,
    @tstrTipoMoneda NVARCHAR(MAX) = NULL,
    @tstrTokenUtilizado NVARCHAR(MAX) = NULL,
    @tstrMedioPago VARCHAR(MAX) = NULL,
    @tstrTipoPago VARCHAR(MAX) = NULL,
    @tdtmFecha DATETIME = NULL,
    @tstrEstado VARCHAR(MAX) = NULL,
    @tbitUsada BIT = NULL,
    @tcdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    UPDATE dbo.PEL_Transaccion
    SET tran_intTransactionId = @tintTransactionId,
        tran_strAutorizacion_CUS = ISNULL(@tstrAutorizacion_CUS, ''),
        tran_strCodigoFranquicia = ISNULL(@tstrCodigoFranquicia, ''),
        tran_strReasonCode = ISNULL(@tstrReasonCode, ''),
        tran_strReasonText = ISNULL(@tstrReasonText, ''),
        tran_strNombreBanco = ISNULL(@tstrNombreBanco, ''),
        tran_strTipoMoneda = ISNULL(@tstrTipoMoneda, ''),
        tran_strTokenUtilizado = @tstrTokenUtilizado,
        tran_strMedioPago = ISNULL(@tstrMedioPago, ''),
        tran_strTipoPago = ISNULL(@tstrTipoPago, ''),
        tran_dtmFecha = ISNULL(@tdtmFecha, tran_dtmFecha),
        tran_strEstado = ISNULL(@tstrEstado, tran_strEstado),
        tran_bitUsada = ISNULL(@tbitUsada, tran_bitUsada),
        bits_replica = '11111111111111111111111111111'
    WHERE LTRIM(RTRIM(tran_strReferencia)) = LTRIM(RTRIM(@tstrReferencia)) AND cdgimnasio = @tcdgimnasio;

    IF @@ROWCOUNT > 0
        SELECT 1 AS resultado;
    ELSE
        SELECT 0 AS resultado;
END
GO
