-- dbo.spConsultarDatosClase: the places taken in one session of a class timetable (callers: ReservasBll
-- spClasesReservadas, which counts the rows; Empleado/Reservas Empleado_Calendario.ListaClases listaClases, web method
-- cargarDatosClases, and CalendarioRespaldo.ListaClases, which read CUPO_DISPO). One row for each booking that takes a place
-- (states "Activa" and "Asistio", as ReservasBll.GetCuposDisponiblesReserva counts them) of timetable @cdhorario on
-- date @Fecha (text, yyyy/mm/dd or dd/mm/yyyy as the callers cut it) at time @Hora (hh:mm:ss); each row carries
-- cdreserva, IdentificacionCliente, ubi_reserva and CUPO_DISPO, the class's places left.
CREATE PROCEDURE dbo.spConsultarDatosClase
    @cdgimnasio INT,
    @cdhorario INT,
    @Fecha VARCHAR(10),
    @Hora VARCHAR(8)
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @ocupados INT;

    SELECT @ocupados = COUNT(*)
    FROM dbo.gim_reservas R
    WHERE R.cdgimnasio = @cdgimnasio AND R.cdhorario_clase = @cdhorario
      AND R.estado IN ('Activa', 'Asistio')
      AND (CONVERT(VARCHAR(10), R.fecha_clase, 111) = @Fecha OR CONVERT(VARCHAR(10), R.fecha_clase, 103) = @Fecha)
      AND CONVERT(VARCHAR(8), R.fecha_clase, 108) = LEFT(@Hora, 8);

    SELECT R.cdreserva, R.IdentificacionCliente, R.ubi_reserva, ISNULL(C.cupo_maximo, 0) - @ocupados AS CUPO_DISPO
    FROM dbo.gim_reservas R
    INNER JOIN dbo.gim_clases C ON C.cdclase = R.cdclase AND C.cdgimnasio = R.cdgimnasio
    WHERE R.cdgimnasio = @cdgimnasio AND R.cdhorario_clase = @cdhorario
      AND R.estado IN ('Activa', 'Asistio')
      AND (CONVERT(VARCHAR(10), R.fecha_clase, 111) = @Fecha OR CONVERT(VARCHAR(10), R.fecha_clase, 103) = @Fecha)
      AND CONVERT(VARCHAR(8), R.fecha_clase, 108) = LEFT(@Hora, 8);
END
GO
