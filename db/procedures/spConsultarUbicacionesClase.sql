-- dbo.spConsultarUbicacionesClase: the positions taken in one session of a class (callers: Empleado/Reservas
-- Empleado_Calendario.ListDatosUbicaciones listDatosUbicaciones, web method cargarDatosUbicaciones, and CalendarioRespaldo.ListDatosUbicaciones). One row
-- for each booking that takes a place (states "Activa" and "Asistio") of class @cdclase, timetable @cdhorario, on
-- date @Fecha (text, yyyy/mm/dd or dd/mm/yyyy) at time @Hora (hh:mm:ss) with a position: CLIENTE (the client's
-- name) and UBICACION (the position number of ubi_reserva; "0", no position, is left out).
CREATE PROCEDURE dbo.spConsultarUbicacionesClase
    @cdgimnasio INT,
    @cdclase INT,
    @cdhorario INT,
    @Fecha VARCHAR(10),
    @Hora VARCHAR(8)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, ''))) AS CLIENTE,
           CONVERT(INT, R.ubi_reserva) AS UBICACION
    FROM dbo.gim_reservas R
    LEFT JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.IdentificacionCliente AND CL.cdgimnasio = R.cdgimnasio
    WHERE R.cdgimnasio = @cdgimnasio AND R.cdclase = @cdclase AND R.cdhorario_clase = @cdhorario
      AND R.estado IN ('Activa', 'Asistio')
      AND (CONVERT(VARCHAR(10), R.fecha_clase, 111) = @Fecha OR CONVERT(VARCHAR(10), R.fecha_clase, 103) = @Fecha)
      AND CONVERT(VARCHAR(8), R.fecha_clase, 108) = LEFT(@Hora, 8)
      AND ISNULL(R.ubi_reserva, '') NOT IN ('', '0');
END
GO
