-- dbo.sp_InformeProyeccionClientes: @accion 'Cancelacion': the plan cancellations recorded (gim_CancelacionPlan)
-- between @fechaDesde and @fechaHasta, of the branch @cdSucursal (0: all) and the plan @idPlan (0: all), with the
-- client; one row each (the clients' projection report counts them as recurring charges cancelled).
-- Caller: InformeBll.GetDatosInformeProyeccionClientes, through CancelacionPlanBll.GetCancelacionBySucursalFecha
-- (Informes/InfProyeccionClientes).
CREATE PROCEDURE dbo.sp_InformeProyeccionClientes
    @accion VARCHAR(50),
    @fechaDesde DATETIME,
    @fechaHasta DATETIME,
    @cdSucursal INT = 0,
    @idPlan INT = 0,
    @cdGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    IF @accion = 'Cancelacion'
        SELECT k.can_IdCancelacion AS idCancelacion, k.can_strIdentificacionCliente AS identificacion,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre,
               k.can_strTipoCancelacion AS tipo, k.can_comentarios AS motivo, k.can_dtmFechaCancelacion AS fechaCancelacion,
               k.can_intIdPlanCancelado AS idPlan, k.can_intIdSucursal AS idSucursal
        FROM dbo.gim_CancelacionPlan k
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = k.cdgimnasio AND c.cli_identifi = k.can_strIdentificacionCliente
        WHERE k.cdgimnasio = @cdGimnasio
          AND k.can_dtmFechaCancelacion BETWEEN @fechaDesde AND @fechaHasta
          AND (ISNULL(@cdSucursal, 0) = 0 OR k.can_intIdSucursal = @cdSucursal)
          AND (ISNULL(@idPlan, 0) = 0 OR k.can_intIdPlanCancelado = @idPlan)
        ORDER BY k.can_dtmFechaCancelacion;
END
GO
