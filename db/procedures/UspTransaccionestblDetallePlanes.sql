-- dbo.UspTransaccionestblDetallePlanes: the plans companies hold for the central platform's applications
-- (tblDetallePlanes, tblPlanes). Branches:
--   ListarPorEmpresaAplicacion @intfkIdEmpresa, @intfkIdAplicacion (employee sign-in,
--     Empleado/Default.aspx.cs via dMelleTia.ListarPlanPorEmpresaAplicacion): the company's plans of that
--     application, the one whose term covers today first, then the latest; the caller reads intfkEstado
--     (6 = not active) and intConcurrenciaPermitida of the first row, and stops on no row.
--   Read-only branches of MelleTiaControler dDetallePlanes (Funciones.cs): ListarAplicacionesPorEmpresa,
--     ListarTodos, ListarPorId, Validar (a plan of the same plan, application and company whose term
--     overlaps @datFechaInicio-@datFechaFin).
-- The parameters of dDetallePlanes.Guardar/Actualizar are taken, but this stand-in writes no plan: no
-- procedure result may give a gym a plan here.
CREATE PROCEDURE dbo.UspTransaccionestblDetallePlanes
    @Operacion NVARCHAR(50),
    @intpkIdDetallePlan INT = NULL,
    @intfkIdPlan INT = NULL,
    @intfkIdAplicacion INT = NULL,
    @intfkIdEmpresa INT = NULL,
    @intConcurrenciaPermitida INT = NULL,
    @intMaximoUsuariosRegistrados INT = NULL,
    @datFechaInicio SMALLDATETIME = NULL,
    @datFechaFin SMALLDATETIME = NULL,
    @intfkEstado INT = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Hoy DATE;
    SET @Hoy = CAST(GETDATE() AS DATE);

    IF @Operacion = 'ListarPorEmpresaAplicacion'
    BEGIN
        SELECT dp.intpkIdDetallePlan, dp.intfkIdPlan, p.strNombre, dp.intfkIdAplicacion, dp.intfkIdEmpresa,
               dp.intDuracion, dp.intConcurrenciaPermitida, dp.intMaximoUsuariosRegistrados,
               dp.intCantidadMaximaSucursales, dp.datFechaInicio, dp.datFechaFin, dp.intfkEstado
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        WHERE dp.intfkIdEmpresa = @intfkIdEmpresa
          AND dp.intfkIdAplicacion = @intfkIdAplicacion
        ORDER BY CASE WHEN @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE) THEN 0 ELSE 1 END,
                 dp.datFechaFin DESC;
    END
    ELSE IF @Operacion = 'ListarAplicacionesPorEmpresa'
    BEGIN
        SELECT dp.intpkIdDetallePlan, dp.intfkIdPlan, p.strNombre, dp.intfkIdAplicacion, dp.intfkIdEmpresa,
               dp.intConcurrenciaPermitida, dp.intMaximoUsuariosRegistrados, dp.datFechaInicio, dp.datFechaFin,
               dp.intfkEstado
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        WHERE dp.intfkIdEmpresa = @intfkIdEmpresa
        ORDER BY dp.intfkIdAplicacion, dp.datFechaFin DESC;
    END
    ELSE IF @Operacion = 'ListarTodos'
    BEGIN
        SELECT dp.*, p.strNombre
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        ORDER BY dp.intfkIdEmpresa, dp.datFechaFin DESC;
    END
    ELSE IF @Operacion = 'ListarPorId'
    BEGIN
        SELECT dp.*, p.strNombre
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        WHERE dp.intpkIdDetallePlan = @intpkIdDetallePlan;
    END
    ELSE IF @Operacion = 'Validar'
    BEGIN
        SELECT dp.*
        FROM dbo.tblDetallePlanes dp
        WHERE dp.intfkIdPlan = @intfkIdPlan
          AND dp.intfkIdAplicacion = @intfkIdAplicacion
          AND dp.intfkIdEmpresa = @intfkIdEmpresa
          AND dp.datFechaInicio <= @datFechaFin
          AND dp.datFechaFin >= @datFechaInicio;
    END
END
GO
