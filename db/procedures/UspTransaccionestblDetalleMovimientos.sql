-- dbo.UspTransaccionestblDetalleMovimientos: the audit rows of the administration pages (MelleTiaControler
-- dDetalleMovimientos.Guardar: movement, the company user or the platform user, the record affected and its text
-- before and after), dated now. No SET NOCOUNT ON: the caller tests ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.UspTransaccionestblDetalleMovimientos
    @Operacion NVARCHAR(100),
    @intfkIdMovimiento INT = NULL,
    @intfkIdUsuarioCliente INT = NULL,
    @intfkIdUsuarioSolnotraAvance INT = NULL,
    @intIdAfectado INT = NULL,
    @srtRegistroAntes VARCHAR(MAX) = NULL,
    @srtRegistroDespues VARCHAR(MAX) = NULL
AS
BEGIN
    IF @Operacion = 'Guardar'
        INSERT INTO dbo.tblDetalleMovimientos (intfkIdMovimiento, intfkIdUsuarioCliente, intfkIdUsuarioSolnotraAvance,
            intIdAfectado, dtmFecha, srtRegistroAntes, srtRegistroDespues)
        VALUES (@intfkIdMovimiento, @intfkIdUsuarioCliente, @intfkIdUsuarioSolnotraAvance, @intIdAfectado, GETDATE(),
            @srtRegistroAntes, @srtRegistroDespues);
END
GO
