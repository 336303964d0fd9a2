-- dbo.spAsistenciaClientesWeb: the bookings of the class @cdclase (gim_reservas) with the client's name and contact, the
-- class's day, the booking's state and the attendance remark, latest first. Caller: HorariosClaseBll.GetAsistenciaHorario
-- (Empleado/Empleado_AsistenciaCliente, which keeps those of the chosen month), result class spAsistenciaClientesWebResult.
CREATE PROCEDURE dbo.spAsistenciaClientesWeb
    @cdclase INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT r.IdentificacionCliente AS cli_identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombreCliente,
           c.cli_telefono, c.cli_mail, r.cdreserva, r.fecha_clase, r.estado, r.observaciones_asistencia
    FROM dbo.gim_reservas r
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = r.cdgimnasio AND c.cli_identifi = r.IdentificacionCliente
    WHERE r.cdgimnasio = @cdgimnasio AND r.cdclase = @cdclase
    ORDER BY r.fecha_clase DESC;
END
GO
