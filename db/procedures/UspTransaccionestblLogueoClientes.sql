-- dbo.UspTransaccionestblLogueoClientes: the one-time sign-in parameter the central platform leaves for a
-- user (tblLogueoClientes), checked at employee sign-in (Empleado/Default.aspx.cs via dMelleTia):
--   ListarXIdUsuario @intIdUsuario: intIdUsuario, strParametro (column 1, compared with the query string).
--   EliminarXIdUsuario @intIdUsuario: removes the user's parameters once used (ExecuteNonQuery() > 0).
CREATE PROCEDURE dbo.UspTransaccionestblLogueoClientes
    @strOperacion VARCHAR(50),
    @intIdUsuario INT = NULL
AS
BEGIN
    IF @strOperacion = 'ListarXIdUsuario'
    BEGIN
        SELECT intIdUsuario, strParametro, dtmFecha
        FROM dbo.tblLogueoClientes
        WHERE intIdUsuario = @intIdUsuario
        ORDER BY dtmFecha DESC, intpkIdLogueo DESC;
    END
    ELSE IF @strOperacion = 'EliminarXIdUsuario'
    BEGIN
        DELETE FROM dbo.tblLogueoClientes WHERE intIdUsuario = @intIdUsuario;
    END
END
GO
