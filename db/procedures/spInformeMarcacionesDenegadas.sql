-- dbo.spInformeMarcacionesDenegadas: the access marks denied for body temperature (gim_canceledForTemperature, saved by
-- the access terminals through WebServices/Generic1.canceledForTemperature) of the days between @startDate and @endDate,
-- of gym @company, branch @branchId (0: all) and person @identification ('' : all). One row for each kind of person the
-- mark's identification is (tipo 'Cliente', 'Empleado'; '' when it is neither): the page joins the rows of one access
-- code ("Cliente y Empleado"). Columns as MarcacionesDenegadas.ListarReporte reads them (Informes/MarcacionesDenegadas).
CREATE PROCEDURE dbo.spInformeMarcacionesDenegadas
    @startDate DATETIME,
    @endDate DATETIME,
    @branchId INT,
    @identification VARCHAR(50),
    @company INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT x.identificacion, x.nombre, x.codigoAcceso, x.entryHour, s.suc_strNombre AS sucursal, x.temperature, x.reason,
           x.branchId, x.tipo
    FROM (
        SELECT m.cdgimnasio, m.identifi AS identificacion,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre,
               m.qr AS codigoAcceso, m.entryHour, m.temperature, m.reason, m.branchId, 'Cliente' AS tipo
        FROM dbo.gim_canceledForTemperature m
        INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = m.cdgimnasio AND c.cli_identifi = m.identifi
        UNION ALL
        SELECT m.cdgimnasio, m.identifi,
               LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))),
               m.qr, m.entryHour, m.temperature, m.reason, m.branchId, 'Empleado'
        FROM dbo.gim_canceledForTemperature m
        INNER JOIN dbo.gim_empleados e ON e.cdgimnasio = m.cdgimnasio AND e.emp_identifi = m.identifi
        UNION ALL
        SELECT m.cdgimnasio, m.identifi, '', m.qr, m.entryHour, m.temperature, m.reason, m.branchId, ''
        FROM dbo.gim_canceledForTemperature m
        WHERE NOT EXISTS (SELECT 1 FROM dbo.gim_clientes c WHERE c.cdgimnasio = m.cdgimnasio AND c.cli_identifi = m.identifi)
          AND NOT EXISTS (SELECT 1 FROM dbo.gim_empleados e WHERE e.cdgimnasio = m.cdgimnasio AND e.emp_identifi = m.identifi)
    ) x
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = x.cdgimnasio AND s.suc_intpkIdentificacion = x.branchId
    WHERE x.cdgimnasio = @company
      AND CAST(x.entryHour AS DATE) BETWEEN CAST(@startDate AS DATE) AND CAST(@endDate AS DATE)
      AND (ISNULL(@branchId, 0) = 0 OR x.branchId = @branchId)
      AND (ISNULL(@identification, '') IN ('', '0') OR x.identificacion = @identification)
    ORDER BY x.entryHour, x.codigoAcceso, x.tipo;
END
GO
