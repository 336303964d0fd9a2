-- dbo.spRptReservas: the class bookings (gim_reservas) of the days from @initialDate to @finalDate, of the class hours
-- from @initialHour to @finalHour ('HH:mm'; '' no limit), of branch @branchId, of the branches of company @strNit, of
-- client @clientId, class @GClass and coach @coach (each left out by the caller when not chosen), of state @state
-- ('', '0' or 'Todos': all): the booking, class, schedule (gim_horarios_clase: hour, end, coach, kept by cdempleado; @coach is
-- the coach's identification, as the page's coach list gives it), client and, for the
-- client in those days, bookings attended (estado 'Asistio'), not attended (the others not cancelled) and attended
-- in percent. Caller: Informes_InfReservas.GetinfReservas (and InformeBll.GetinfReservas).
CREATE PROCEDURE dbo.spRptReservas
    @gymId INT,
    @strNit VARCHAR(50) = NULL,
    @branchId INT = NULL,
    @clientId VARCHAR(20) = NULL,
    @GClass VARCHAR(20) = NULL,
    @coach VARCHAR(50) = NULL,
    @initialDate DATETIME,
    @finalDate DATETIME,
    @initialHour VARCHAR(10) = '',
    @finalHour VARCHAR(10) = '',
    @state VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @desde TIME, @hasta TIME;
    IF ISNULL(@initialHour, '') <> '' SET @desde = CAST(@initialHour AS TIME);
    IF ISNULL(@finalHour, '') <> '' SET @hasta = CAST(@finalHour AS TIME);

    SELECT r.cdreserva AS IdReserva, r.cdgimnasio, r.cdclase AS IdClase, cl.nombre AS NombreClase,
           FORMAT(r.fecha_clase, 'yyyyMMdd') AS IdFechaReserva, FORMAT(r.fecha_clase, 'yyyy/MM/dd') AS FechaReserva,
           FORMAT(h.hora, 'HH:mm') AS HoraInico, FORMAT(h.hora_fin, 'HH:mm') AS HoraFin,
           r.cdsucursal AS IdSucursal, s.suc_strNombre AS NombreSucursal, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS NombreEmpleado,
           r.IdentificacionCliente, c.cli_nombres AS NombreCliente,
           LTRIM(RTRIM(ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS ApellidosCliente,
           c.cli_mail AS EmailCliente, r.estado AS EstadoReserva
    INTO #reservas
    FROM dbo.gim_reservas r
    LEFT JOIN dbo.gim_clases cl ON cl.cdgimnasio = r.cdgimnasio AND cl.cdclase = r.cdclase
    LEFT JOIN dbo.gim_horarios_clase h ON h.cdgimnasio = r.cdgimnasio AND h.cdhorario_clase = r.cdhorario_clase
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = r.cdgimnasio AND CAST(e.cdempleado AS VARCHAR(20)) = h.profesor
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = r.cdgimnasio AND c.cli_identifi = r.IdentificacionCliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = r.cdgimnasio AND s.suc_intpkIdentificacion = r.cdsucursal
    WHERE r.cdgimnasio = @gymId
      AND CAST(r.fecha_clase AS DATE) BETWEEN CAST(@initialDate AS DATE) AND CAST(@finalDate AS DATE)
      AND (@desde IS NULL OR CAST(h.hora AS TIME) >= @desde)
      AND (@hasta IS NULL OR CAST(h.hora AS TIME) <= @hasta)
      AND (ISNULL(@branchId, 0) = 0 OR r.cdsucursal = @branchId)
      AND (ISNULL(@strNit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @strNit)
      AND (ISNULL(@clientId, '') = '' OR r.IdentificacionCliente = @clientId)
      AND (ISNULL(@GClass, '0') IN ('0', '') OR CAST(r.cdclase AS VARCHAR(20)) = @GClass)
      AND (ISNULL(@coach, '0') IN ('0', '') OR e.emp_identifi = @coach)
      AND (ISNULL(@state, '') IN ('', '0', 'Todos', 'TODOS') OR r.estado = @state);

    SELECT r.*,
           (SELECT COUNT(*) FROM #reservas a WHERE a.IdentificacionCliente = r.IdentificacionCliente AND a.EstadoReserva = 'Asistio') AS CantAsistida,
           (SELECT COUNT(*) FROM #reservas a WHERE a.IdentificacionCliente = r.IdentificacionCliente
              AND ISNULL(a.EstadoReserva, '') NOT IN ('Asistio', 'Cancelada')) AS CantNoAsistida,
           (SELECT CASE WHEN COUNT(*) = 0 THEN 0 ELSE SUM(CASE WHEN a.EstadoReserva = 'Asistio' THEN 1 ELSE 0 END) * 100 / COUNT(*) END
              FROM #reservas a WHERE a.IdentificacionCliente = r.IdentificacionCliente) AS CantAsistidaProm
    FROM #reservas r
    ORDER BY r.FechaReserva, r.HoraInico, r.NombreClase;

    DROP TABLE #reservas;
END
GO
