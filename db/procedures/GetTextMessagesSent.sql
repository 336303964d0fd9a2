-- dbo.GetTextMessagesSent: how many text messages the gym sent between two days (caller:
-- ServidorCorreoBll.consultarSmsEnviados, from the mail-server settings page's obtenerSmsEnviados, which shows
-- "SMS enviados: " and the first row's cantidad). The messages sent are the rows of gim_registro_envio_sms that
-- spRegitroEnvioSMS wrote with bitEnviado set; the last day counts whole.
CREATE PROCEDURE dbo.GetTextMessagesSent
    @cdgimnasio INT,
    @fechaInicial DATETIME,
    @fechaFinal DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT COUNT(*) AS cantidad
    FROM dbo.gim_registro_envio_sms
    WHERE cdgimnasio = @cdgimnasio
      AND bitEnviado = 1
      AND dtmFecha >= @fechaInicial
      AND dtmFecha < DATEADD(DAY, 1, CAST(@fechaFinal AS DATE));
END
GO
