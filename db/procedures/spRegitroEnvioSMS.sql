-- dbo.spRegitroEnvioSMS: the log of the SMS sent to a client (gim_registro_envio_sms; AppCode/EnvimoSMS
-- EnviarSMS_Individual after each platform's answer). @accion 'Insertar' records the client, number, the platform's
-- status text (@Estado) and whether it was sent, dated now.
CREATE PROCEDURE dbo.spRegitroEnvioSMS
    @cdgimnasio INT,
    @idsucursal INT,
    @identificacion VARCHAR(50),
    @celular VARCHAR(50),
    @Estado VARCHAR(MAX),
    @bitEnviado BIT,
    @accion VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON;
    IF @accion = 'Insertar'
        INSERT INTO dbo.gim_registro_envio_sms (cdgimnasio, idsucursal, identificacion, celular, Estado, bitEnviado, dtmFecha)
        VALUES (@cdgimnasio, @idsucursal, @identificacion, @celular, @Estado, @bitEnviado, GETDATE());
END
GO
