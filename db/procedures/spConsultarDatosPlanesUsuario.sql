-- dbo.spConsultarDatosPlanesUsuario: a client's current plans, which the staff calendar's booking data
-- (Empleado_Calendario.listDatosReserva) reads as a gate (no rows: nothing to book): invoices and courtesy or subscriber
-- plans not annulled that run today, with cdplusu (cdplusuesp for the latter), the plan's code and name, the dates,
-- the tickets left and Especial (1 for the latter).
CREATE PROCEDURE dbo.spConsultarDatosPlanesUsuario
    @cdgimnasio INT,
    @cc VARCHAR(15)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);
    SELECT pu.cdplusu, pu.plusu_codigo_plan, p.pla_descripc, pu.plusu_fecha_inicio, pu.plusu_fecha_vcto, pu.plusu_intcantidadtotaltiquetes, 0 AS Especial
    FROM dbo.gim_planes_usuario pu
        LEFT JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
    WHERE pu.cdgimnasio = @cdgimnasio AND pu.plusu_identifi_cliente = LTRIM(RTRIM(@cc)) AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND pu.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pu.plusu_fecha_vcto >= @hoy
    UNION ALL
    SELECT pe.cdplusuesp, pe.plusu_codigo_plan, p.pla_descripc, pe.plusu_fecha_inicio, pe.plusu_fecha_vcto, pe.plusu_intcantidadtotaltiquetes, 1
    FROM dbo.gim_planes_usuario_especiales pe
        LEFT JOIN dbo.gim_planes p ON p.pla_codigo = pe.plusu_codigo_plan AND p.cdgimnasio = pe.cdgimnasio
    WHERE pe.cdgimnasio = @cdgimnasio AND pe.plusu_identifi_cliente = LTRIM(RTRIM(@cc)) AND ISNULL(pe.plusu_est_anulada, 0) = 0
      AND pe.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pe.plusu_fecha_vcto >= @hoy;
END
GO
