-- dbo.spConsultarClienteyReservasActivas: a client's active class bookings from today on (callers:
-- Empleado/Reservas Empleado_Calendario.ListCliente listDatosReservaCliente, web method ConsultaReservasClientes, and
-- CalendarioRespaldo.ListCliente). Each row: cdreserva, cliente (the client's names and surnames), cli_identifi, nombre (the
-- class), estado, fecha_clase, intensidad, observaciones_cancela, emp_nombre (the teacher of the timetable, whose cdempleado the timetable page saves) and
-- megas_utilizadas. Booking state "Activa" as ReservasBll writes it.
CREATE PROCEDURE dbo.spConsultarClienteyReservasActivas
    @cdgimnasio INT,
    @CC VARCHAR(15)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT R.cdreserva,
           LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS cliente,
           CL.cli_identifi, C.nombre, R.estado, R.fecha_clase, R.intensidad, R.observaciones_cancela,
           LTRIM(RTRIM(ISNULL(E.emp_nombre, '') + ' ' + ISNULL(E.emp_primer_apellido, ''))) AS emp_nombre,
           R.megas_utilizadas
    FROM dbo.gim_reservas R
    INNER JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.IdentificacionCliente AND CL.cdgimnasio = R.cdgimnasio
    INNER JOIN dbo.gim_clases C ON C.cdclase = R.cdclase AND C.cdgimnasio = R.cdgimnasio
    LEFT JOIN dbo.gim_horarios_clase H ON H.cdhorario_clase = R.cdhorario_clase AND H.cdgimnasio = R.cdgimnasio
    LEFT JOIN dbo.gim_empleados E ON CONVERT(VARCHAR(20), E.cdempleado) = H.profesor AND E.cdgimnasio = R.cdgimnasio
    WHERE R.cdgimnasio = @cdgimnasio
      AND R.IdentificacionCliente = @CC
      AND R.estado = 'Activa'
      AND R.fecha_clase >= CAST(GETDATE() AS DATE)
    ORDER BY R.fecha_clase;
END
GO
