-- dbo.spConsultaHorarioClase: the timetable of a class (ClasesBll.tablaConsutaHorarioClase; caller:
-- Empleado/Administracion Empleado_HorarioClase cargarGrvHorariosClasesNuevo, web method cargarInforme). As the
-- page's own query of cargarGrvHorariosClases: one row for each teacher, start and end time and state, with the
-- timetable ids (horario_clase) and days (dias) of that group joined by commas, horainicio and hora_fin as hh:mm:ss,
-- profesorP (the name of the teacher whose cdempleado the page saves in profesor), reservas (vw_HorariosClase: bookings
-- from today on); and reservas_actuales, the active bookings of
-- those timetables from today on.
CREATE PROCEDURE dbo.spConsultaHorarioClase
    @cdgimnasio INT,
    @cdclase INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT STUFF((SELECT ',' + CONVERT(VARCHAR, B.cdhorario_clase)
                    FROM dbo.vw_HorariosClase B
                   WHERE B.cdgimnasio = PRI.cdgimnasio AND B.cdclase = PRI.cdclase AND B.profesor = PRI.profesor
                     AND CONVERT(VARCHAR(30), B.horainicio, 108) = PRI.horainicio AND CONVERT(VARCHAR(30), B.hora_fin, 108) = PRI.hora_fin
                  FOR XML PATH('')), 1, 1, '') AS horario_clase,
           STUFF((SELECT ',' + CONVERT(VARCHAR, B.dia)
                    FROM dbo.vw_HorariosClase B
                   WHERE B.cdgimnasio = PRI.cdgimnasio AND B.cdclase = PRI.cdclase AND B.profesor = PRI.profesor
                     AND CONVERT(VARCHAR(30), B.horainicio, 108) = PRI.horainicio AND CONVERT(VARCHAR(30), B.hora_fin, 108) = PRI.hora_fin
                  FOR XML PATH('')), 1, 1, '') AS dias,
           PRI.cdclase, PRI.nombreclase, PRI.horainicio, PRI.hora_fin, PRI.profesor, PRI.profesorP, SUM(PRI.reservas) AS reservas, PRI.estado,
           (SELECT COUNT(*) FROM dbo.gim_reservas R
             INNER JOIN dbo.gim_horarios_clase H ON H.cdhorario_clase = R.cdhorario_clase AND H.cdgimnasio = R.cdgimnasio
             WHERE R.cdgimnasio = PRI.cdgimnasio AND H.cdclase = PRI.cdclase AND H.profesor = PRI.profesor
               AND CONVERT(VARCHAR(30), H.hora, 108) = PRI.horainicio AND CONVERT(VARCHAR(30), H.hora_fin, 108) = PRI.hora_fin
               AND R.estado = 'Activa' AND R.fecha_clase >= CAST(GETDATE() AS DATE)) AS reservas_actuales
    FROM (SELECT V.cdgimnasio, V.cdclase, V.nombreclase, CONVERT(VARCHAR(30), V.horainicio, 108) AS horainicio,
                 CONVERT(VARCHAR(30), V.hora_fin, 108) AS hora_fin, V.profesor,
                 LTRIM(RTRIM(ISNULL(E.emp_nombre, '') + ' ' + ISNULL(E.emp_primer_apellido, ''))) AS profesorP, V.reservas, V.estado
            FROM dbo.vw_HorariosClase V
            LEFT JOIN dbo.gim_empleados E ON CONVERT(VARCHAR(20), E.cdempleado) = V.profesor AND E.cdgimnasio = V.cdgimnasio
           WHERE V.cdgimnasio = @cdgimnasio AND V.cdclase = @cdclase) PRI
    GROUP BY PRI.cdgimnasio, PRI.cdclase, PRI.nombreclase, PRI.horainicio, PRI.hora_fin, PRI.profesor, PRI.profesorP, PRI.estado
    ORDER BY dias, horainicio;
END
GO
