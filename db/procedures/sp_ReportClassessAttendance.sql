-- dbo.sp_ReportClassessAttendance: the booked classes that were attended (ClassAttendance: the class started for the
-- booking), with the booking (gim_reservas), the class and its schedule (gim_clases, gim_horarios_clase), the
-- schedule's trainer (profesor, kept by the employee's cdempleado; @employee is the trainer's identification, as the
-- page's list gives it) and the client, of the booked days between @dateFrom and
-- @dateTo (yyyy-MM-dd), of the company @nit, branch @idBranch, trainer @employee and class @idClass (each left out:
-- all). dateClass is the class's day at its schedule's hour; timeDelay the minutes from then to the start; state
-- 'Finalizada' once it ended, else 'En curso'.
-- Caller: ClassAttendanceBll.getReportClassAttended (Empleado/Informes/ClassAttendedReport).
CREATE PROCEDURE dbo.sp_ReportClassessAttendance
    @nit VARCHAR(50) = NULL,
    @idBranch INT = NULL,
    @employee VARCHAR(50) = NULL,
    @idClass INT = NULL,
    @dateFrom VARCHAR(30),
    @dateTo VARCHAR(30),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(r.cdsucursal, ISNULL(h.sede, 0)) AS idBranch, s.suc_strNombre AS branch,
           h.profesor AS idEmployee,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS employee,
           a.cdclase, cl.nombre AS className, h.dia AS dayClass, a.id AS idCA, a.cdgimnasio, a.cdreserva, a.cdhorario_clase,
           a.inicioAtencion, DATEADD(MINUTE, DATEPART(HOUR, h.hora) * 60 + DATEPART(MINUTE, h.hora), CAST(CAST(r.fecha_clase AS DATE) AS DATETIME)) AS dateClass,
           a.finAtencion,
           DATEDIFF(MINUTE, DATEADD(MINUTE, DATEPART(HOUR, h.hora) * 60 + DATEPART(MINUTE, h.hora), CAST(CAST(r.fecha_clase AS DATE) AS DATETIME)), a.inicioAtencion) AS timeDelay,
           CASE WHEN a.finAtencion IS NULL THEN 'En curso' ELSE 'Finalizada' END AS state,
           r.IdentificacionCliente AS identification,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nameClient
    FROM dbo.ClassAttendance a
    INNER JOIN dbo.gim_reservas r ON r.cdgimnasio = a.cdgimnasio AND r.cdreserva = a.cdreserva
    INNER JOIN dbo.gim_horarios_clase h ON h.cdgimnasio = a.cdgimnasio AND h.cdhorario_clase = a.cdhorario_clase
    LEFT JOIN dbo.gim_clases cl ON cl.cdgimnasio = a.cdgimnasio AND cl.cdclase = a.cdclase
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = a.cdgimnasio AND s.suc_intpkIdentificacion = ISNULL(r.cdsucursal, h.sede)
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = a.cdgimnasio AND CAST(e.cdempleado AS VARCHAR(20)) = h.profesor
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = r.cdgimnasio AND c.cli_identifi = r.IdentificacionCliente
    WHERE a.cdgimnasio = @cdgimnasio
      AND CAST(r.fecha_clase AS DATE) BETWEEN CAST(@dateFrom AS DATE) AND CAST(@dateTo AS DATE)
      AND (@nit IS NULL OR @nit IN ('', '0') OR s.suc_strfkGimnasioNit = @nit)
      AND (ISNULL(@idBranch, 0) = 0 OR ISNULL(r.cdsucursal, h.sede) = @idBranch)
      AND (@employee IS NULL OR @employee IN ('', '0') OR e.emp_identifi = @employee)
      AND (ISNULL(@idClass, 0) = 0 OR a.cdclase = @idClass)
    ORDER BY dateClass, className;
END
GO
