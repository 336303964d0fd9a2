-- dbo.spConsultarReservasClases: the bookings of one session of a class, for attendance (callers: ReservasBll
-- (ReservasBLL.13) with @FechaHora as yyyy-MM-dd HH:mm:ss; Empleado/Reservas EmpleadoCalendario and
-- CalendarioRespaldo). Each row: reserva (cdreserva), identificacion, telefono, cliente (names and surnames), correo,
-- estado (a booking marked "Asistio" attended) and ubicacion, for the bookings of class @cdclase, timetable
-- @cdhorario_clase at @FechaHora, in every state.
CREATE PROCEDURE dbo.spConsultarReservasClases
    @cdgimnasio INT,
    @cdclase INT,
    @cdhorario_clase INT,
    @FechaHora DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT R.cdreserva AS reserva, R.IdentificacionCliente AS identificacion,
           ISNULL(CL.cli_celular, CL.cli_telefono) AS telefono,
           LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS cliente,
           CL.cli_mail AS correo, R.estado, R.ubi_reserva AS ubicacion
    FROM dbo.gim_reservas R
    LEFT JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.IdentificacionCliente AND CL.cdgimnasio = R.cdgimnasio
    WHERE R.cdgimnasio = @cdgimnasio AND R.cdclase = @cdclase AND R.cdhorario_clase = @cdhorario_clase
      AND R.fecha_clase = @FechaHora;
END
GO
