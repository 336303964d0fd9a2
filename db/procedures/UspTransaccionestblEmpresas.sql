-- dbo.UspTransaccionestblEmpresas: the companies of the central platform (tblEmpresas) and their plans
-- (tblDetallePlanes, tblPlanes), plan modules (tblModulosPlanes, tblModulos) and plan payments
-- (tblPagosPlanes). One branch for each @Operacion its callers pass:
--   LicenceBLL (001_NorriVoCore/src/BLL/LicenceBLL.cs):
--     ValidarPlanSYLATO            @intpkIdEmpresa: the company's current plan of the SYLATO application
--                                  (application 8 in the platform, as ListarEmpresasConPlanVigente's
--                                  caller notes), IdDetallePlan_DP first; no row when none is current.
--     ValidarModulosEstaticos      @iddetalleplan: the static modules of that plan (intpkIdModulo, strNombre).
--     ListarModuloMonitorPorPlan   @iddetalleplan: the monitor module of that plan (intpkIdModulo, strNombre).
--     ValidarPagoPlan              @intpkIdEmpresa, @iddetalleplan, @idsucursal: the payment covering today
--                                  for that plan and branch (also UsuariosBll.ConsultadePagoPlanSucursalApi,
--                                  Empleado/Principal/Default.aspx.cs ConsultadePagoPlan).
--     ListarEmpresasConPlanVigente @intfkIdAplicacion: the companies with a current plan of that application
--                                  (intpkIdEmpresa, intpkIdDetallePlan).
--   MelleTiaControler.dEmpresas / dMelleTia.informacionEmpresas: Guardar (returns the new id as the return
--     value), Actualizar, ListarTodos, ListarPorId, ListarPorNit, Validar (same name or NIT),
--     ValidarPlanVijente (the company's current plans), ListarActivasConPlanVijente (companies with a
--     current plan).
-- A plan is current when its state is not 6 (plan not active, as Empleado/Default.aspx.cs reads it) and
-- today lies between its start and end dates. The tables hold no rows here: no gym has a plan.
-- No SET NOCOUNT ON: dEmpresas.Guardar/Actualizar test ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.UspTransaccionestblEmpresas
    @Operacion NVARCHAR(50),
    @intpkIdEmpresa INT = NULL,
    @intfkIdTipoEmpresa INT = NULL,
    @strNombre NVARCHAR(200) = NULL,
    @strNit NVARCHAR(50) = NULL,
    @strTelefono NVARCHAR(50) = NULL,
    @strDireccion NVARCHAR(250) = NULL,
    @strPaginaWeb NVARCHAR(250) = NULL,
    @bitActualizacionDatos BIT = NULL,
    @bitClasesReservas BIT = NULL,
    @bitInformesGerenciales BIT = NULL,
    @bitCompras BIT = NULL,
    @strDescripcion VARCHAR(500) = NULL,
    @intfkEstado INT = NULL,
    @iddetalleplan INT = NULL,
    @idsucursal INT = NULL,
    @intfkIdAplicacion INT = NULL
AS
BEGIN
    DECLARE @IdAplicacionSYLATO INT;
    DECLARE @EstadoPlanInactivo INT;
    DECLARE @Hoy DATE;
    SET @IdAplicacionSYLATO = 8;
    SET @EstadoPlanInactivo = 6;
    SET @Hoy = CAST(GETDATE() AS DATE);

    IF @Operacion = 'ValidarPlanSYLATO'
    BEGIN
        SELECT dp.intpkIdDetallePlan AS IdDetallePlan_DP,
               dp.intfkIdPlan AS IdPlan_DP,
               p.strNombre AS strNombre_P,
               dp.intfkIdEmpresa AS IdEmpresa_DP,
               dp.datFechaInicio AS datFechaInicio_PD,
               dp.datFechaFin AS datFechaFin_PD,
               dp.intConcurrenciaPermitida AS intConcurrenciaPermitida_PD,
               dp.intCantidadMaximaSucursales AS intCantidadMaximaSucursales_PD,
               dp.intfkEstado AS intfkEstado_PD
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        WHERE dp.intfkIdEmpresa = @intpkIdEmpresa
          AND dp.intfkIdAplicacion = @IdAplicacionSYLATO
          AND dp.intfkEstado <> @EstadoPlanInactivo
          AND @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE)
        ORDER BY dp.datFechaFin DESC, dp.intpkIdDetallePlan DESC;
    END
    ELSE IF @Operacion = 'ValidarModulosEstaticos'
    BEGIN
        SELECT m.intpkIdModulo, m.strNombre
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblModulosPlanes mp ON mp.intfkIdPlan = dp.intfkIdPlan
        INNER JOIN dbo.tblModulos m ON m.intpkIdModulo = mp.intfkIdModulo
        WHERE dp.intpkIdDetallePlan = @iddetalleplan
          AND m.bitEstatico = 1
        ORDER BY m.intpkIdModulo;
    END
    ELSE IF @Operacion = 'ListarModuloMonitorPorPlan'
    BEGIN
        SELECT m.intpkIdModulo, m.strNombre
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblModulosPlanes mp ON mp.intfkIdPlan = dp.intfkIdPlan
        INNER JOIN dbo.tblModulos m ON m.intpkIdModulo = mp.intfkIdModulo
        WHERE dp.intpkIdDetallePlan = @iddetalleplan
          AND m.bitMonitor = 1
        ORDER BY m.intpkIdModulo;
    END
    ELSE IF @Operacion = 'ValidarPagoPlan'
    BEGIN
        SELECT pp.intpkIdPago, pp.intfkIdEmpresa, pp.intfkIdDetallePlan, pp.intCodigoSucursal,
               pp.datFechaPago, pp.datFechaInicio, pp.datFechaFin, pp.decValor
        FROM dbo.tblPagosPlanes pp
        INNER JOIN dbo.tblDetallePlanes dp ON dp.intpkIdDetallePlan = pp.intfkIdDetallePlan
        WHERE pp.intfkIdEmpresa = @intpkIdEmpresa
          AND pp.intfkIdDetallePlan = @iddetalleplan
          AND pp.intCodigoSucursal = @idsucursal
          AND dp.intfkIdEmpresa = @intpkIdEmpresa
          AND dp.intfkEstado <> @EstadoPlanInactivo
          AND @Hoy BETWEEN CAST(pp.datFechaInicio AS DATE) AND CAST(pp.datFechaFin AS DATE)
        ORDER BY pp.datFechaFin DESC;
    END
    ELSE IF @Operacion = 'ListarEmpresasConPlanVigente'
    BEGIN
        SELECT e.intpkIdEmpresa, e.strNombre, e.strNit,
               dp.intpkIdDetallePlan, dp.intfkIdPlan, p.strNombre AS strNombrePlan,
               dp.datFechaInicio, dp.datFechaFin
        FROM dbo.tblEmpresas e
        INNER JOIN dbo.tblDetallePlanes dp ON dp.intfkIdEmpresa = e.intpkIdEmpresa
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        WHERE dp.intfkIdAplicacion = @intfkIdAplicacion
          AND dp.intfkEstado <> @EstadoPlanInactivo
          AND @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE)
        ORDER BY e.intpkIdEmpresa;
    END
    ELSE IF @Operacion = 'Guardar'
    BEGIN
        INSERT INTO dbo.tblEmpresas (intfkIdTipoEmpresa, strNombre, strNit, strTelefono, strDireccion, strPaginaWeb,
            bitActualizacionDatos, bitClasesReservas, bitInformesGerenciales, bitCompras, strDescripcion, intfkEstado)
        VALUES (@intfkIdTipoEmpresa, @strNombre, @strNit, @strTelefono, @strDireccion, @strPaginaWeb,
            @bitActualizacionDatos, @bitClasesReservas, @bitInformesGerenciales, @bitCompras, @strDescripcion, @intfkEstado);
        RETURN CAST(SCOPE_IDENTITY() AS INT);
    END
    ELSE IF @Operacion = 'Actualizar'
    BEGIN
        UPDATE dbo.tblEmpresas
        SET intfkIdTipoEmpresa = @intfkIdTipoEmpresa,
            strNombre = @strNombre,
            strNit = @strNit,
            strTelefono = @strTelefono,
            strDireccion = @strDireccion,
            strPaginaWeb = @strPaginaWeb,
            bitActualizacionDatos = @bitActualizacionDatos,
            bitClasesReservas = @bitClasesReservas,
            bitInformesGerenciales = @bitInformesGerenciales,
            bitCompras = @bitCompras,
            strDescripcion = @strDescripcion,
            intfkEstado = @intfkEstado
        WHERE intpkIdEmpresa = @intpkIdEmpresa;
    END
    ELSE IF @Operacion = 'ListarTodos'
    BEGIN
        SELECT * FROM dbo.tblEmpresas ORDER BY strNombre;
    END
    ELSE IF @Operacion = 'ListarPorId'
    BEGIN
        SELECT * FROM dbo.tblEmpresas WHERE intpkIdEmpresa = @intpkIdEmpresa;
    END
    ELSE IF @Operacion = 'ListarPorNit'
    BEGIN
        SELECT * FROM dbo.tblEmpresas WHERE LTRIM(RTRIM(strNit)) = LTRIM(RTRIM(@strNit));
    END
    ELSE IF @Operacion = 'Validar'
    BEGIN
        SELECT * FROM dbo.tblEmpresas
        WHERE LTRIM(RTRIM(strNombre)) = LTRIM(RTRIM(@strNombre))
           OR LTRIM(RTRIM(strNit)) = LTRIM(RTRIM(@strNit));
    END
    ELSE IF @Operacion = 'ValidarPlanVijente'
    BEGIN
        SELECT dp.intpkIdDetallePlan, dp.intfkIdPlan, p.strNombre AS strNombrePlan, dp.intfkIdAplicacion,
               dp.intfkIdEmpresa, dp.intConcurrenciaPermitida, dp.intMaximoUsuariosRegistrados,
               dp.datFechaInicio, dp.datFechaFin, dp.intfkEstado
        FROM dbo.tblDetallePlanes dp
        INNER JOIN dbo.tblPlanes p ON p.intpkIdPlan = dp.intfkIdPlan
        WHERE dp.intfkIdEmpresa = @intpkIdEmpresa
          AND dp.intfkEstado <> @EstadoPlanInactivo
          AND @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE)
        ORDER BY dp.datFechaFin DESC;
    END
    ELSE IF @Operacion = 'ListarActivasConPlanVijente'
    BEGIN
        SELECT e.*
        FROM dbo.tblEmpresas e
        WHERE EXISTS (SELECT 1 FROM dbo.tblDetallePlanes dp
                      WHERE dp.intfkIdEmpresa = e.intpkIdEmpresa
                        AND dp.intfkEstado <> @EstadoPlanInactivo
                        AND @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE))
        ORDER BY e.strNombre;
    END
END
GO
