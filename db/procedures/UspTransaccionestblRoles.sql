-- dbo.UspTransaccionestblRoles: the roles of the central platform's companies (tblRoles), for
-- MelleTiaControler.dRoles (Empleado/Administracion/Empleado_Administracion_Roles and AdministrarUsuarios).
-- One branch for each @Operacion:
--   Guardar                (returns the new id as the return value), Actualizar
--   ListarTodos, ListarActivos (state 13), ListarPorId, ListarRolesPorEmpresa, ListarRolesPorEmpresaAplicacion:
--                          the role with its application, company and state names (strNombreAplicacion,
--                          strNombreEmpresa, strEstado), as the roles page fills its form from them
--   Validar                roles of the same name, application and company
--   ValidarRolConEmpresasAsociadasAPlanVijente  the companies with a current plan whose users have the role
-- No SET NOCOUNT ON: dRoles.Guardar/Actualizar test ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.UspTransaccionestblRoles
    @Operacion NVARCHAR(100),
    @intpkIdRol INT = NULL,
    @intfkIdAplicacion INT = NULL,
    @intfkIdEmpresa INT = NULL,
    @strNombre NVARCHAR(100) = NULL,
    @strDescripcion NVARCHAR(500) = NULL,
    @intfkEstado INT = NULL
AS
BEGIN
    DECLARE @Hoy DATE;
    SET @Hoy = CAST(GETDATE() AS DATE);

    IF @Operacion = 'Guardar'
    BEGIN
        INSERT INTO dbo.tblRoles (intfkIdAplicacion, intfkIdEmpresa, strNombre, strDescripcion, intfkEstado)
        VALUES (@intfkIdAplicacion, @intfkIdEmpresa, @strNombre, @strDescripcion, @intfkEstado);
        RETURN CAST(SCOPE_IDENTITY() AS INT);
    END
    ELSE IF @Operacion = 'Actualizar'
    BEGIN
        UPDATE dbo.tblRoles
        SET intfkIdAplicacion = @intfkIdAplicacion,
            intfkIdEmpresa = @intfkIdEmpresa,
            strNombre = @strNombre,
            strDescripcion = @strDescripcion,
            intfkEstado = @intfkEstado
        WHERE intpkIdRol = @intpkIdRol;
    END
    ELSE IF @Operacion = 'Validar'
    BEGIN
        SELECT r.*
        FROM dbo.tblRoles r
        WHERE LOWER(LTRIM(RTRIM(r.strNombre))) = LOWER(LTRIM(RTRIM(@strNombre)))
          AND r.intfkIdAplicacion = @intfkIdAplicacion
          AND r.intfkIdEmpresa = @intfkIdEmpresa;
    END
    ELSE IF @Operacion = 'ValidarRolConEmpresasAsociadasAPlanVijente'
    BEGIN
        SELECT DISTINCT u.intfkIdEmpresa
        FROM dbo.tblUsuariosClientes u
        INNER JOIN dbo.tblDetallePlanes dp ON dp.intfkIdEmpresa = u.intfkIdEmpresa
        WHERE u.intfkIdRol = @intpkIdRol
          AND dp.intfkEstado <> 6
          AND @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE);
    END
    ELSE
    BEGIN
        SELECT r.intpkIdRol, r.intfkIdAplicacion, r.intfkIdEmpresa, r.strNombre, r.strDescripcion, r.intfkEstado,
               a.strNombre AS strNombreAplicacion, e.strNombre AS strNombreEmpresa, es.strEstado
        FROM dbo.tblRoles r
        LEFT JOIN dbo.tblAplicaciones a ON a.intpkIdAplicacion = r.intfkIdAplicacion
        LEFT JOIN dbo.tblEmpresas e ON e.intpkIdEmpresa = r.intfkIdEmpresa
        LEFT JOIN dbo.tblEstados es ON es.intpkIdEstado = r.intfkEstado
        WHERE (@Operacion = 'ListarTodos')
           OR (@Operacion = 'ListarActivos' AND r.intfkEstado = 13)
           OR (@Operacion = 'ListarPorId' AND r.intpkIdRol = @intpkIdRol)
           OR (@Operacion = 'ListarRolesPorEmpresa' AND r.intfkIdEmpresa = @intfkIdEmpresa)
           OR (@Operacion = 'ListarRolesPorEmpresaAplicacion' AND r.intfkIdEmpresa = @intfkIdEmpresa
               AND r.intfkIdAplicacion = @intfkIdAplicacion)
        ORDER BY r.strNombre;
    END
END
GO
