-- dbo.sp_ReservasClienteFactura: the class bookings of a client's plans (kind 'Factura', booked or attended), read by
-- the billing page (Facturacion.ReservaDeClases: rows of the second set mean bookings to renew on a new purchase) and the
-- booking page (Empleado_Modulo_ReservarClases.GetEvensCalendarioR). Four result sets:
--   0  the bookings' class dates, latest first (fecha_clase);
--   1  the booked timetables: cdclase, dia (the timetable's day), cdhorario_clase;
--   2  the client's latest plan: cdplusu, plusu_fecha_inicio, plusu_fecha_vcto, plusu_intcantidadtotaltiquetes (no caller
--      reads it);
--   3  the booked classes, one row each (cdclase).
CREATE PROCEDURE dbo.sp_ReservasClienteFactura
    @cdgimnasio INT,
    @cc VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT r.cdreserva, r.cdclase, r.cdhorario_clase, r.fecha_clase
    INTO #reservas
    FROM dbo.gim_reservas r
    WHERE r.cdgimnasio = @cdgimnasio AND r.IdentificacionCliente = LTRIM(RTRIM(@cc)) AND r.estado IN ('Activa', 'Asistio')
      AND ISNULL(r.tipo_Corte_Fact, 'Factura') = 'Factura';

    SELECT fecha_clase FROM #reservas ORDER BY fecha_clase DESC;

    SELECT DISTINCT r.cdclase, h.dia, r.cdhorario_clase
    FROM #reservas r
        INNER JOIN dbo.gim_horarios_clase h ON h.cdhorario_clase = r.cdhorario_clase AND h.cdgimnasio = @cdgimnasio;

    SELECT TOP 1 pu.cdplusu, pu.plusu_fecha_inicio, pu.plusu_fecha_vcto, pu.plusu_intcantidadtotaltiquetes
    FROM dbo.gim_planes_usuario pu
    WHERE pu.cdgimnasio = @cdgimnasio AND pu.plusu_identifi_cliente = LTRIM(RTRIM(@cc)) AND ISNULL(pu.plusu_est_anulada, 0) = 0
    ORDER BY pu.plusu_fecha_vcto DESC;

    SELECT DISTINCT cdclase FROM #reservas;
END
GO
