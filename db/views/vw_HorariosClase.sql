-- dbo.vw_HorariosClase: mapped by vw_HorariosClase (001_NorriVoCore/src/DAL/vw_HorariosClase.designer.cs)
-- Class timetable rows with the class name, teacher name and the count of its active reservations from today on.
CREATE VIEW [dbo].[vw_HorariosClase]
AS
SELECT
    h.cdgimnasio AS [cdgimnasio],
    h.cdhorario_clase AS [cdhorario_clase],
    h.cdclase AS [cdclase],
    cl.nombre AS [nombreclase],
    h.dia AS [dia],
    h.hora AS [horainicio],
    h.hora_fin AS [hora_fin],
    h.profesor AS [profesor],
    ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') AS [profesorP],
    h.estado AS [estado],
    ISNULL(h.sede, cl.cdsucursal) AS [cdsucursal],
    ISNULL(NULLIF(h.cupo, 0), cl.cupo_maximo) AS [cupo_maximo],
    (SELECT COUNT(*) FROM dbo.gim_reservas r WHERE r.cdhorario_clase = h.cdhorario_clase AND r.cdgimnasio = h.cdgimnasio AND r.fecha_clase >= CAST(GETDATE() AS DATE) AND r.estado = 'Activa') AS [reservas],
    CONVERT(NVARCHAR(5), h.hora, 108) + ' - ' + CONVERT(NVARCHAR(5), h.hora_fin, 108) AS [horashorario],
    h.fecha_fin AS [fecha_fin],
    CASE LOWER(h.dia) WHEN 'domingo' THEN '0' WHEN 'lunes' THEN '1' WHEN 'martes' THEN '2' WHEN 'miercoles' THEN '3' WHEN 'miércoles' THEN '3' WHEN 'jueves' THEN '4' WHEN 'viernes' THEN '5' WHEN 'sabado' THEN '6' WHEN 'sábado' THEN '6' ELSE '' END AS [NumDia],
    ISNULL(cl.estado, 0) AS [EstadoClase],
    h.fecha_inicio AS [fecha_inicio]
FROM dbo.gim_horarios_clase h
    INNER JOIN dbo.gim_clases cl ON cl.cdclase = h.cdclase AND cl.cdgimnasio = h.cdgimnasio
    LEFT JOIN dbo.gim_empleados e ON CONVERT(VARCHAR(20), e.cdempleado) = h.profesor AND e.cdgimnasio = h.cdgimnasio;
GO
