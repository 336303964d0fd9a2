-- dbo.UspTransaccionesWsMelleTia: what the central platform tells an application about a user. Branch:
--   PermisosPorUsuario @intpkIdUsuario, @intpkIdAplicacion (employee sign-in: Empleado/Default.aspx.cs and
--     RegistrarSesion.registrarInicioSesion_Empleado via dMelleTia.listarPermisosPorUsuario): the forms of
--     that application the user's role reaches (strNombreFormulario, bitIngresar, ... as the employee master
--     pages filter them) with the company's feature bits; no row = no permission to enter.
-- @intpkIdEmpresa is the parameter of dMelleTia.listarConexionPorEmpresaAplicacion (ConexionPorEmpresaAplicacion),
-- which no sign-in path calls; it has no branch here.
CREATE PROCEDURE dbo.UspTransaccionesWsMelleTia
    @Operacion VARCHAR(50),
    @intpkIdUsuario INT = NULL,
    @intpkIdAplicacion INT = NULL,
    @intpkIdEmpresa INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @Operacion = 'PermisosPorUsuario'
    BEGIN
        SELECT f.intpkIdFormulario, f.strNombreFormulario,
               dr.bitIngresar, dr.bitGuardar, dr.bitModificar, dr.bitEliminar, dr.bitExportar, dr.bitImprimir,
               u.intpkIdUsuario, u.intfkIdEmpresa, r.intpkIdRol, r.intfkIdAplicacion,
               e.bitActualizacionDatos, e.bitClasesReservas, e.bitInformesGerenciales, e.bitCompras
        FROM dbo.tblUsuariosClientes u
        INNER JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol
        INNER JOIN dbo.tblDetalleRoles dr ON dr.intfkIdRol = r.intpkIdRol
        INNER JOIN dbo.tblFormularios f ON f.intpkIdFormulario = dr.intfkIdFormulario
        LEFT JOIN dbo.tblEmpresas e ON e.intpkIdEmpresa = u.intfkIdEmpresa
        WHERE u.intpkIdUsuario = @intpkIdUsuario
          AND r.intfkIdAplicacion = @intpkIdAplicacion
          AND f.intfkIdAplicacion = @intpkIdAplicacion
        ORDER BY f.strNombreFormulario;
    END
END
GO
