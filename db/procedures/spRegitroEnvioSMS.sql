-- dbo.spRegitroEnvioSMS: records an SMS the provider accepted (AppCode/EnvimoSMS.EnviarSMS_Individual, after the
-- answer "0"), @accion 'Insertar': @cdgimnasio, @idsucursal, @identificacion (the member), @celular, @Estado (what the
-- message was for), @bitEnviado, into gim_registro_envio_sms with the time of sending.
CREATE PROCEDURE dbo.spRegitroEnvioSMS
    @accion VARCHAR(50),
    @cdgimnasio INT,
    @idsucursal INT = NULL,
    @identificacion VARCHAR(50) = NULL,
    @celular VARCHAR(50) = NULL,
    @Estado VARCHAR(MAX) = NULL,
    @bitEnviado BIT = NULL
AS
BEGIN
    IF @accion = 'Insertar'
        INSERT INTO dbo.gim_registro_envio_sms (cdgimnasio, idsucursal, identificacion, celular, Estado, bitEnviado, dtmFecha)
        VALUES (@cdgimnasio, @idsucursal, @identificacion, @celular, @Estado, @bitEnviado, GETDATE());
END
GO
