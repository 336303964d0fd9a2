-- dbo.Pa_ReservasCorreoCambioHorario: the active bookings from today on of a class timetable, for the mail that
-- tells each client of a change of time (AbstractEntityDataContext function, Pa_ReservasCorreoCambioHorarioResult;
-- caller: ReservasBll.GetReservasEnvioMailCambioHorario, from the timetable page's save and its mail). Each row:
-- cdreserva, cliente (names and surnames), cli_mail, clase, fecha_clase, the gym's gim_telefono and
-- gim_nombre_gimnasio, and the timetable's hours as they stand (inicio, hora_fin), which the page compares before
-- and after the change.
CREATE PROCEDURE dbo.Pa_ReservasCorreoCambioHorario
    @cdgimnasio INT,
    @horarioID INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT R.cdreserva,
           LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS cliente,
           CL.cli_mail, C.nombre AS clase, R.fecha_clase, G.gim_telefono, G.gim_nombre_gimnasio,
           H.hora AS inicio, H.hora_fin
    FROM dbo.gim_reservas R
    INNER JOIN dbo.gim_horarios_clase H ON H.cdhorario_clase = R.cdhorario_clase AND H.cdgimnasio = R.cdgimnasio
    INNER JOIN dbo.gim_clases C ON C.cdclase = R.cdclase AND C.cdgimnasio = R.cdgimnasio
    INNER JOIN dbo.gim_gimnasio G ON G.cdgimnasio = R.cdgimnasio
    LEFT JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.IdentificacionCliente AND CL.cdgimnasio = R.cdgimnasio
    WHERE R.cdgimnasio = @cdgimnasio
      AND R.cdhorario_clase = @horarioID
      AND R.estado = 'Activa'
      AND R.fecha_clase >= CAST(GETDATE() AS DATE);
END
GO
