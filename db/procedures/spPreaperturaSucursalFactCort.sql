-- dbo.spPreaperturaSucursalFactCort: a branch taken out of pre-opening on the branches page (SucursalesBll.
-- TblSacardeAperturaSucursal, Empleado_Maestros_sucursales.guardarSucursalUpdate). The plans the branch sold that are
-- not annulled, began before today and have not expired start today, their expiry moving on by the days they waited:
-- invoices (gim_planes_usuario) and courtesy and subscriber plans (gim_planes_usuario_especiales). Answers one row:
-- CantFacturas, CantCortesias (plans moved), CantCobrosRecurrente, CantDebitoAutomatico (recurring charges and
-- automatic debits moved: none here, their rows come only from approved gateway operations and no column ties them to
-- a plan's dates).
CREATE PROCEDURE dbo.spPreaperturaSucursalFactCort
    @cdgimnasio INT,
    @cdsucursal INT,
    @ccusuario VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);
    DECLARE @facturas INT, @cortesias INT;

    SELECT @facturas = COUNT(*) FROM dbo.gim_planes_usuario
    WHERE cdgimnasio = @cdgimnasio AND plusu_sucursal = @cdsucursal AND ISNULL(plusu_est_anulada, 0) = 0
      AND plusu_fecha_inicio < @hoy AND plusu_fecha_vcto >= @hoy;
    UPDATE dbo.gim_planes_usuario
    SET plusu_fecha_vcto = DATEADD(DAY, DATEDIFF(DAY, plusu_fecha_inicio, @hoy), plusu_fecha_vcto), plusu_fecha_inicio = @hoy, plusu_modificado = 1
    WHERE cdgimnasio = @cdgimnasio AND plusu_sucursal = @cdsucursal AND ISNULL(plusu_est_anulada, 0) = 0
      AND plusu_fecha_inicio < @hoy AND plusu_fecha_vcto >= @hoy;

    SELECT @cortesias = COUNT(*) FROM dbo.gim_planes_usuario_especiales
    WHERE cdgimnasio = @cdgimnasio AND plusu_sucursal = @cdsucursal AND ISNULL(plusu_est_anulada, 0) = 0
      AND plusu_fecha_inicio < @hoy AND plusu_fecha_vcto >= @hoy;
    UPDATE dbo.gim_planes_usuario_especiales
    SET plusu_fecha_vcto = DATEADD(DAY, DATEDIFF(DAY, plusu_fecha_inicio, @hoy), plusu_fecha_vcto), plusu_fecha_inicio = @hoy, plusu_modificado = 1
    WHERE cdgimnasio = @cdgimnasio AND plusu_sucursal = @cdsucursal AND ISNULL(plusu_est_anulada, 0) = 0
      AND plusu_fecha_inicio < @hoy AND plusu_fecha_vcto >= @hoy;

    SELECT @facturas AS CantFacturas, @cortesias AS CantCortesias, 0 AS CantCobrosRecurrente, 0 AS CantDebitoAutomatico;
END
GO
