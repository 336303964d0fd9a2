-- dbo.sp_ListClassessAttendance: a member's bookings of today's classes (gim_reservas not 'Anulada') with the class, its
-- schedule and, once the class was started for the booking, its attendance (ClassAttendance: idClassAttendance,
-- inicioAtencion, finAtencion; NULL before), of gym @cdgimnasio, the member found by identification (@clientId) or by
-- card code (@code, gim_clientes.cli_strcodtarjeta). Columns as ClassAttendanceBll.getListClassesByClient and
-- getListClassesByCode read them.
CREATE PROCEDURE dbo.sp_ListClassessAttendance
    @clientId VARCHAR(15) = NULL,
    @code VARCHAR(20) = NULL,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT r.cdreserva, r.cdclase, r.cdhorario_clase, cl.nombre AS nombre_clase, r.fecha_clase, h.dia, h.hora, h.hora_fin,
           c.cli_identifi, a.id AS idClassAttendance, a.inicioAtencion, a.finAtencion
    FROM dbo.gim_reservas r
    INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = r.cdgimnasio AND c.cli_identifi = r.IdentificacionCliente
    INNER JOIN dbo.gim_horarios_clase h ON h.cdgimnasio = r.cdgimnasio AND h.cdhorario_clase = r.cdhorario_clase
    LEFT JOIN dbo.gim_clases cl ON cl.cdgimnasio = r.cdgimnasio AND cl.cdclase = r.cdclase
    LEFT JOIN dbo.ClassAttendance a ON a.cdgimnasio = r.cdgimnasio AND a.cdreserva = r.cdreserva
    WHERE r.cdgimnasio = @cdgimnasio
      AND r.estado <> 'Anulada'
      AND CAST(r.fecha_clase AS DATE) = CAST(GETDATE() AS DATE)
      AND ((@clientId IS NOT NULL AND c.cli_identifi = @clientId) OR (@code IS NOT NULL AND c.cli_strcodtarjeta = @code))
    ORDER BY h.hora, r.cdreserva;
END
GO
