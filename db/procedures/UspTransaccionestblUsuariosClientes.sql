-- dbo.UspTransaccionestblUsuariosClientes: the users of the central platform's client companies
-- (tblUsuariosClientes, with the application of their role from tblRoles). Branches:
--   Employee sign-in (Empleado/Default.aspx.cs, RegistrarSesion.registrarInicioSesion_Empleado, via dMelleTia):
--     ListarPorId @intpkIdUsuario (intfkEstado 18 = not active, intfkIdEmpresa, strCedula; with the names of
--       its company, application and state for Empleado/Administracion/AdministrarUsuarios),
--     ListarPorCedulaYEmpresa @strCedula, @intfkIdEmpresa (intpkIdUsuario, intfkIdAplicacion, intFkSucursal),
--     ListarUsuariosMismoPlanActivos @intfkIdEmpresa, @intfkIdAplicacion (the company's users of that
--       application with an open session in tblSessiones),
--     ListarPorCedula @strCedula, ObtenerBitCc @strCedula, @intfkIdEmpresa (bitCC).
--   MelleTiaControler.dUsuariosClientes: Guardar (returns the new id as the return value), Actualizar,
--     CambiarClave, ListarTodos, ListarPorEmpresa, Validar (same user name), IniciarSesion (user name and
--     password, active users only), ValidarMaximoUsuariosRegistrados (intMaximoUsuariosRegistrados of the
--     company's plans; no row when the company has no plan).
-- No SET NOCOUNT ON: the writes are tested with ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.UspTransaccionestblUsuariosClientes
    @Operacion NVARCHAR(50),
    @intpkIdUsuario INT = NULL,
    @intfkIdEmpresa INT = NULL,
    @intfkIdRol INT = NULL,
    @intfkIdAplicacion INT = NULL,
    @strNombreUsuario VARCHAR(50) = NULL,
    @strCedula VARCHAR(20) = NULL,
    @strNombres VARCHAR(100) = NULL,
    @strApellidos VARCHAR(100) = NULL,
    @bitGenero BIT = NULL,
    @strClave VARCHAR(200) = NULL,
    @strCorreo VARCHAR(250) = NULL,
    @intfkEstado INT = NULL,
    @bitEsAdministrador BIT = NULL
AS
BEGIN
    DECLARE @EstadoUsuarioInactivo INT;
    SET @EstadoUsuarioInactivo = 18;

    IF @Operacion = 'ListarPorId'
    BEGIN
        SELECT u.*, r.intfkIdAplicacion, r.strNombre AS strNombreRol,
               e.intpkIdEmpresa, e.strNombre AS strNombreEmpresa, a.strNombre AS strNombreAplicacion,
               es.strEstado, u.dtmFechaInactivacion AS datFechaInactivacion
        FROM dbo.tblUsuariosClientes u
        LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        LEFT JOIN dbo.tblEmpresas e ON e.intpkIdEmpresa = u.intfkIdEmpresa
        LEFT JOIN dbo.tblAplicaciones a ON a.intpkIdAplicacion = r.intfkIdAplicacion
        LEFT JOIN dbo.tblEstados es ON es.intpkIdEstado = u.intfkEstado
        WHERE u.intpkIdUsuario = @intpkIdUsuario;
    END
    ELSE IF @Operacion = 'ListarPorCedula'
    BEGIN
        SELECT u.*, r.intfkIdAplicacion, r.strNombre AS strNombreRol
        FROM dbo.tblUsuariosClientes u
        LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        WHERE LTRIM(RTRIM(u.strCedula)) = LTRIM(RTRIM(@strCedula))
        ORDER BY u.intpkIdUsuario;
    END
    ELSE IF @Operacion = 'ListarPorCedulaYEmpresa'
    BEGIN
        SELECT u.*, r.intfkIdAplicacion, r.strNombre AS strNombreRol
        FROM dbo.tblUsuariosClientes u
        LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        WHERE LTRIM(RTRIM(u.strCedula)) = LTRIM(RTRIM(@strCedula))
          AND u.intfkIdEmpresa = @intfkIdEmpresa
        ORDER BY u.intpkIdUsuario;
    END
    ELSE IF @Operacion = 'ObtenerBitCc'
    BEGIN
        SELECT u.intpkIdUsuario, u.strCedula, u.intfkIdEmpresa, ISNULL(u.bitCC, 0) AS bitCC
        FROM dbo.tblUsuariosClientes u
        WHERE LTRIM(RTRIM(u.strCedula)) = LTRIM(RTRIM(@strCedula))
          AND u.intfkIdEmpresa = @intfkIdEmpresa;
    END
    ELSE IF @Operacion = 'ListarUsuariosMismoPlanActivos'
    BEGIN
        SELECT u.intpkIdUsuario, u.strNombreUsuario, u.strCedula, u.strNombres, u.strApellidos, s.dtmFecha
        FROM dbo.tblUsuariosClientes u
        INNER JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        INNER JOIN dbo.tblSessiones s ON s.intfkIdUsuario = u.intpkIdUsuario
        WHERE u.intfkIdEmpresa = @intfkIdEmpresa
          AND r.intfkIdAplicacion = @intfkIdAplicacion
          AND u.intfkEstado <> @EstadoUsuarioInactivo
        ORDER BY s.dtmFecha DESC;
    END
    ELSE IF @Operacion = 'ListarTodos'
    BEGIN
        SELECT u.*, r.intfkIdAplicacion, r.strNombre AS strNombreRol
        FROM dbo.tblUsuariosClientes u
        LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        ORDER BY u.strNombreUsuario;
    END
    ELSE IF @Operacion = 'ListarPorEmpresa'
    BEGIN
        SELECT u.*, r.intfkIdAplicacion, r.strNombre AS strNombreRol
        FROM dbo.tblUsuariosClientes u
        LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        WHERE u.intfkIdEmpresa = @intfkIdEmpresa
        ORDER BY u.strNombreUsuario;
    END
    ELSE IF @Operacion = 'Validar'
    BEGIN
        SELECT u.*
        FROM dbo.tblUsuariosClientes u
        WHERE LOWER(LTRIM(RTRIM(u.strNombreUsuario))) = LOWER(LTRIM(RTRIM(@strNombreUsuario)));
    END
    ELSE IF @Operacion = 'IniciarSesion'
    BEGIN
        SELECT u.*, r.intfkIdAplicacion, r.strNombre AS strNombreRol
        FROM dbo.tblUsuariosClientes u
        LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        WHERE LOWER(LTRIM(RTRIM(u.strNombreUsuario))) = LOWER(LTRIM(RTRIM(@strNombreUsuario)))
          AND u.strClave = @strClave
          AND u.intfkEstado <> @EstadoUsuarioInactivo;
    END
    ELSE IF @Operacion = 'ValidarMaximoUsuariosRegistrados'
    BEGIN
        SELECT dp.intpkIdDetallePlan, dp.intfkIdAplicacion, dp.intMaximoUsuariosRegistrados
        FROM dbo.tblDetallePlanes dp
        WHERE dp.intfkIdEmpresa = @intfkIdEmpresa
        ORDER BY dp.datFechaFin DESC;
    END
    ELSE IF @Operacion = 'Guardar'
    BEGIN
        INSERT INTO dbo.tblUsuariosClientes (intfkIdEmpresa, intfkIdRol, strNombreUsuario, strCedula, strNombres,
            strApellidos, bitGenero, strClave, strCorreo, intfkEstado, bitEsAdministrador)
        VALUES (@intfkIdEmpresa, @intfkIdRol, @strNombreUsuario, @strCedula, @strNombres,
            @strApellidos, @bitGenero, @strClave, @strCorreo, @intfkEstado, @bitEsAdministrador);
        RETURN CAST(SCOPE_IDENTITY() AS INT);
    END
    ELSE IF @Operacion = 'Actualizar'
    BEGIN
        UPDATE dbo.tblUsuariosClientes
        SET intfkIdEmpresa = @intfkIdEmpresa,
            intfkIdRol = @intfkIdRol,
            strNombreUsuario = @strNombreUsuario,
            strCedula = @strCedula,
            strNombres = @strNombres,
            strApellidos = @strApellidos,
            bitGenero = @bitGenero,
            strClave = @strClave,
            strCorreo = @strCorreo,
            intfkEstado = @intfkEstado,
            bitEsAdministrador = @bitEsAdministrador,
            dtmFechaInactivacion = CASE WHEN @intfkEstado = @EstadoUsuarioInactivo THEN GETDATE() ELSE NULL END
        WHERE intpkIdUsuario = @intpkIdUsuario;
    END
    ELSE IF @Operacion = 'CambiarClave'
    BEGIN
        UPDATE dbo.tblUsuariosClientes SET strClave = @strClave WHERE intpkIdUsuario = @intpkIdUsuario;
    END
END
GO
