-- dbo.spGetReservas: the sessions of a gym's class timetables in a month, for the booking calendar
-- (HorariosClaseBll GetCalendarAllClassReserveDifferenceFromSP and ...SPMonthDate, which read the columns by
-- position). One row for each day of month @mes of year @ano on which an active timetable of an active class meets
-- (its weekday name, as the timetable page saves it, between fecha_inicio and fecha_fin). Columns in the order the
-- callers read them: 0 cdgimnasio, 1 fecha (the day), 2 cdhorario_clase, 3 cdclase, 4 hora, 5 hora_fin, 6 dia,
-- 7 profesor (the teacher's cdempleado, as the timetable page saves it), 8 estado, 9 sede, 10 reservas (the places taken that day: "Activa" and "Asistio"), 11 profesorP,
-- 12 nombre (the event's title), 13 fecha_inicio, 14 fecha_fin, 15 salon, 16 tipo_clase, 17 min_puntos,
-- 18 cupo_maximo, 19 horas_anticipa_reserva, 20 the booking window in minutes (horas_anticipa_reserva, which the code
-- reads as minutes everywhere, HorariosClaseBll.classCanBeReserved too).
-- @cdclase 0 gives every class; @idprofesional 0 every teacher, else the employee of that cdempleado; -1, the "TODAS"
-- of ReservarEmpleado's lists, is all too.
CREATE PROCEDURE dbo.spGetReservas
    @cdgimnasio INT,
    @cdclase INT,
    @idprofesional INT,
    @mes INT,
    @ano INT
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @dias TABLE (fecha DATETIME, nombre VARCHAR(20), nombre2 VARCHAR(20));
    DECLARE @dia DATETIME = DATEFROMPARTS(@ano, @mes, 1);
    DECLARE @fin DATETIME = DATEADD(MONTH, 1, @dia);
    WHILE @dia < @fin
    BEGIN
        INSERT INTO @dias (fecha, nombre, nombre2)
        SELECT @dia,
               CASE DATEPART(WEEKDAY, @dia) WHEN 1 THEN 'domingo' WHEN 2 THEN 'lunes' WHEN 3 THEN 'martes' WHEN 4 THEN 'miércoles'
                    WHEN 5 THEN 'jueves' WHEN 6 THEN 'viernes' ELSE 'sábado' END,
               CASE DATEPART(WEEKDAY, @dia) WHEN 4 THEN 'miercoles' WHEN 7 THEN 'sabado' ELSE '' END;
        SET @dia = DATEADD(DAY, 1, @dia);
    END

    SELECT H.cdgimnasio, D.fecha, H.cdhorario_clase, H.cdclase, H.hora, H.hora_fin, H.dia, H.profesor, H.estado, H.sede,
           (SELECT COUNT(*) FROM dbo.gim_reservas R
             WHERE R.cdgimnasio = H.cdgimnasio AND R.cdhorario_clase = H.cdhorario_clase AND R.estado IN ('Activa', 'Asistio')
               AND CONVERT(VARCHAR(10), R.fecha_clase, 111) = CONVERT(VARCHAR(10), D.fecha, 111)) AS reservas,
           LTRIM(RTRIM(ISNULL(E.emp_nombre, '') + ' ' + ISNULL(E.emp_primer_apellido, ''))) AS profesorP,
           C.nombre, H.fecha_inicio, H.fecha_fin, H.salon, C.tipo_clase, C.min_puntos,
           ISNULL(C.cupo_maximo, 0) AS cupo_maximo, ISNULL(C.horas_anticipa_reserva, 0) AS horas_anticipa_reserva,
           ISNULL(C.horas_anticipa_reserva, 0) AS minutos_anticipa_reserva
    FROM dbo.gim_horarios_clase H
    INNER JOIN dbo.gim_clases C ON C.cdclase = H.cdclase AND C.cdgimnasio = H.cdgimnasio
    INNER JOIN @dias D ON LOWER(H.dia) IN (D.nombre, D.nombre2)
    LEFT JOIN dbo.gim_empleados E ON CONVERT(VARCHAR(20), E.cdempleado) = H.profesor AND E.cdgimnasio = H.cdgimnasio
    WHERE H.cdgimnasio = @cdgimnasio
      AND (@cdclase IN (0, -1) OR H.cdclase = @cdclase)
      AND (@idprofesional IN (0, -1) OR E.cdempleado = @idprofesional)
      AND ISNULL(H.estado, 'Activo') = 'Activo' AND C.estado = 1
      AND D.fecha >= CONVERT(DATE, H.fecha_inicio) AND D.fecha <= H.fecha_fin
    ORDER BY D.fecha, H.hora;
END
GO
