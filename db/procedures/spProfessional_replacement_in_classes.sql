-- dbo.spProfessional_replacement_in_classes: a class's substitute teachers (ReemplazoClaseBll.ConsultadeReemplazos;
-- caller: Empleado/Administracion Empleado_HorarioClase.ValidarNoRepetidosReemplazo cargarGrvHorariosClasesReemplazo, web method
-- cargarInformeReemplazo, which sends @Accion "Consulta"). For "Consulta": the active replacements (estado 1) of the
-- class, one row for each substitute, hours and date range, as the timetable list groups them: horario_clase and dias
-- (the replaced timetable ids and days, joined by commas; the page cancels by those ids), horainicio, hora_fin
-- (hh:mm:ss), profesor (the substitute's cdempleado, as the page saves it), profesorP (name), reservas (active bookings of those timetables within the
-- range, from today on), estado ("Activo"), fecha_inicio, fecha_fin. Any other action answers no rows.
CREATE PROCEDURE dbo.spProfessional_replacement_in_classes
    @Accion VARCHAR(50),
    @cdgimnasio INT,
    @cdclase INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT STUFF((SELECT ',' + CONVERT(VARCHAR, B.cdhorario_clase)
                    FROM dbo.Professional_replacement_in_classes B
                   WHERE B.cdgimnasio = P.cdgimnasio AND B.cdclase = P.cdclase AND B.profesor = P.profesor AND B.estado = 1
                     AND CONVERT(VARCHAR(8), B.hora, 108) = P.horainicio AND CONVERT(VARCHAR(8), B.hora_fin, 108) = P.hora_fin
                     AND B.fecha_inicio = P.fecha_inicio AND B.fecha_fin = P.fecha_fin
                  FOR XML PATH('')), 1, 1, '') AS horario_clase,
           STUFF((SELECT ',' + B.dia
                    FROM dbo.Professional_replacement_in_classes B
                   WHERE B.cdgimnasio = P.cdgimnasio AND B.cdclase = P.cdclase AND B.profesor = P.profesor AND B.estado = 1
                     AND CONVERT(VARCHAR(8), B.hora, 108) = P.horainicio AND CONVERT(VARCHAR(8), B.hora_fin, 108) = P.hora_fin
                     AND B.fecha_inicio = P.fecha_inicio AND B.fecha_fin = P.fecha_fin
                  FOR XML PATH('')), 1, 1, '') AS dias,
           P.horainicio, P.hora_fin, P.profesor,
           LTRIM(RTRIM(ISNULL(E.emp_nombre, '') + ' ' + ISNULL(E.emp_primer_apellido, ''))) AS profesorP,
           (SELECT COUNT(*) FROM dbo.gim_reservas R
             INNER JOIN dbo.Professional_replacement_in_classes B ON B.cdhorario_clase = R.cdhorario_clase AND B.cdgimnasio = R.cdgimnasio
             WHERE B.cdgimnasio = P.cdgimnasio AND B.cdclase = P.cdclase AND B.profesor = P.profesor AND B.estado = 1
               AND B.fecha_inicio = P.fecha_inicio AND B.fecha_fin = P.fecha_fin
               AND R.estado = 'Activa' AND R.fecha_clase >= CAST(GETDATE() AS DATE)
               AND R.fecha_clase >= P.fecha_inicio AND R.fecha_clase < DATEADD(DAY, 1, P.fecha_fin)) AS reservas,
           'Activo' AS estado, P.fecha_inicio, P.fecha_fin
    FROM (SELECT DISTINCT X.cdgimnasio, X.cdclase, X.profesor, CONVERT(VARCHAR(8), X.hora, 108) AS horainicio,
                 CONVERT(VARCHAR(8), X.hora_fin, 108) AS hora_fin, X.fecha_inicio, X.fecha_fin
            FROM dbo.Professional_replacement_in_classes X
           WHERE @Accion = 'Consulta' AND X.cdgimnasio = @cdgimnasio AND X.cdclase = @cdclase AND X.estado = 1) P
    LEFT JOIN dbo.gim_empleados E ON CONVERT(VARCHAR(20), E.cdempleado) = P.profesor AND E.cdgimnasio = P.cdgimnasio
    ORDER BY P.fecha_inicio, P.horainicio;
END
GO
