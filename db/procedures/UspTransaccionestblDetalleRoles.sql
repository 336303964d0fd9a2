-- dbo.UspTransaccionestblDetalleRoles: what a role may do on each form (tblDetalleRoles), for
-- MelleTiaControler.dDetalleRoles (Empleado/Administracion/Empleado_Administracion_DetalleRoles). Branches:
--   Guardar, Actualizar    the page updates only the six permission bits of @intpkIdDetalleRol and sends role and
--                          form 0 (not set): a 0 keeps the row's role and form
--   ListarPorId            the detail row
--   ListarTodos, ListarPorEmpresa (@intfkIdEmpresa: the company of the role), ListarPorEmpresaDetalle (and
--                          @intpkIdDetalleRol): the detail with the names the page shows and fills its form with
--                          (strNombreEmpresa, strNombreAplicacion, strNombreRol, strDescripcion of the role,
--                          strNombreFormulario)
-- No SET NOCOUNT ON: dDetalleRoles.Guardar/Actualizar test ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.UspTransaccionestblDetalleRoles
    @Operacion NVARCHAR(100),
    @intpkIdDetalleRol INT = NULL,
    @intfkIdRol INT = NULL,
    @intfkIdFormulario INT = NULL,
    @intfkIdEmpresa INT = NULL,
    @bitIngresar BIT = NULL,
    @bitGuardar BIT = NULL,
    @bitModificar BIT = NULL,
    @bitEliminar BIT = NULL,
    @bitExportar BIT = NULL,
    @bitImprimir BIT = NULL
AS
BEGIN
    IF @Operacion = 'Guardar'
    BEGIN
        INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitGuardar, bitModificar,
            bitEliminar, bitExportar, bitImprimir)
        VALUES (@intfkIdRol, @intfkIdFormulario, @bitIngresar, @bitGuardar, @bitModificar, @bitEliminar,
            @bitExportar, @bitImprimir);
    END
    ELSE IF @Operacion = 'Actualizar'
    BEGIN
        UPDATE dbo.tblDetalleRoles
        SET intfkIdRol = CASE WHEN ISNULL(@intfkIdRol, 0) = 0 THEN intfkIdRol ELSE @intfkIdRol END,
            intfkIdFormulario = CASE WHEN ISNULL(@intfkIdFormulario, 0) = 0 THEN intfkIdFormulario ELSE @intfkIdFormulario END,
            bitIngresar = @bitIngresar,
            bitGuardar = @bitGuardar,
            bitModificar = @bitModificar,
            bitEliminar = @bitEliminar,
            bitExportar = @bitExportar,
            bitImprimir = @bitImprimir
        WHERE intpkIdDetalleRol = @intpkIdDetalleRol;
    END
    ELSE IF @Operacion = 'ListarPorId'
    BEGIN
        SELECT dr.* FROM dbo.tblDetalleRoles dr WHERE dr.intpkIdDetalleRol = @intpkIdDetalleRol;
    END
    ELSE
    BEGIN
        SELECT dr.intpkIdDetalleRol, dr.intfkIdRol, dr.intfkIdFormulario, dr.bitIngresar, dr.bitGuardar,
               dr.bitModificar, dr.bitEliminar, dr.bitExportar, dr.bitImprimir,
               r.intfkIdEmpresa, r.intfkIdAplicacion, e.strNombre AS strNombreEmpresa,
               a.strNombre AS strNombreAplicacion, r.strNombre AS strNombreRol, r.strDescripcion,
               f.strNombreFormulario
        FROM dbo.tblDetalleRoles dr
        INNER JOIN dbo.tblRoles r ON r.intpkIdRol = dr.intfkIdRol
        LEFT JOIN dbo.tblFormularios f ON f.intpkIdFormulario = dr.intfkIdFormulario
        LEFT JOIN dbo.tblEmpresas e ON e.intpkIdEmpresa = r.intfkIdEmpresa
        LEFT JOIN dbo.tblAplicaciones a ON a.intpkIdAplicacion = r.intfkIdAplicacion
        WHERE (@Operacion = 'ListarTodos')
           OR (@Operacion = 'ListarPorEmpresa' AND r.intfkIdEmpresa = @intfkIdEmpresa)
           OR (@Operacion = 'ListarPorEmpresaDetalle' AND r.intfkIdEmpresa = @intfkIdEmpresa
               AND dr.intpkIdDetalleRol = @intpkIdDetalleRol)
        ORDER BY r.strNombre, f.strNombreFormulario;
    END
END
GO
