-- dbo.UspTransaccionestblSessiones: one open session a central-platform user (tblSessiones), used at
-- employee sign-in (Empleado/Default.aspx.cs through dMelleTia) to hold the plan's concurrency:
--   ConsultarPorIdUsuaio @intpkIdUsuario: the user's session row.
--   Guardar @intpkIdUsuario, @dtmFecha: opens it.        ActualizarPorIdUsuario: moves its time to @dtmFecha.
--   EliminarPorIdUsuario @intpkIdUsuario: closes it.
--   CantConectadosEmpresaAplicacion @intfkIdEmpresa, @intfkIdAplicacion, @dtmFecha: Cant, the users of the
--     company with a role of that application whose session was active within the 20 minutes before
--     @dtmFecha (the ASP.NET session timeout).
-- No SET NOCOUNT ON: the writes are tested with ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.UspTransaccionestblSessiones
    @strOperacion VARCHAR(50),
    @intpkIdUsuario INT = NULL,
    @intfkIdEmpresa INT = NULL,
    @intfkIdAplicacion INT = NULL,
    @dtmFecha DATETIME = NULL
AS
BEGIN
    IF @strOperacion = 'ConsultarPorIdUsuaio'
    BEGIN
        SELECT intpkIdSession, intfkIdUsuario, dtmFecha
        FROM dbo.tblSessiones
        WHERE intfkIdUsuario = @intpkIdUsuario;
    END
    ELSE IF @strOperacion = 'Guardar'
    BEGIN
        INSERT INTO dbo.tblSessiones (intfkIdUsuario, dtmFecha) VALUES (@intpkIdUsuario, @dtmFecha);
    END
    ELSE IF @strOperacion = 'ActualizarPorIdUsuario'
    BEGIN
        UPDATE dbo.tblSessiones SET dtmFecha = @dtmFecha WHERE intfkIdUsuario = @intpkIdUsuario;
    END
    ELSE IF @strOperacion = 'EliminarPorIdUsuario'
    BEGIN
        DELETE FROM dbo.tblSessiones WHERE intfkIdUsuario = @intpkIdUsuario;
    END
    ELSE IF @strOperacion = 'CantConectadosEmpresaAplicacion'
    BEGIN
        SELECT COUNT(DISTINCT s.intfkIdUsuario) AS Cant
        FROM dbo.tblSessiones s
        INNER JOIN dbo.tblUsuariosClientes u ON u.intpkIdUsuario = s.intfkIdUsuario
        INNER JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        WHERE u.intfkIdEmpresa = @intfkIdEmpresa
          AND r.intfkIdAplicacion = @intfkIdAplicacion
          AND s.dtmFecha > DATEADD(MINUTE, -20, @dtmFecha);
    END
END
GO
