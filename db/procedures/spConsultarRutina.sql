-- dbo.spConsultarRutina: the routines assigned to a gym's clients, filtered (RutinasClientesBll.ConsultarRutinasTabla;
-- callers: Empleado/Entrenador AsignacionRutina web method CargarRutinas, AsignacionRutinaRespaldo.CargarGuardarRutina). Each row:
-- cli_identifi, Nombre (the client's names and surnames), intPKRutina, strDescripcion, strCiclo, intDiasRutina,
-- bitActivo, intEmpresa, intTipoRutina, FechaAsignacion (datFechaCreacion) and nombreEmp (the employee who assigned it,
-- NULL when none). Filters, each left out when empty, NULL or 0: @IdBranch (the client's branch), @initialDate and
-- @finalDate (yyyy/MM/dd text, on the assignment day; the caller sends NULL for both when they are equal),
-- @Identificacion (the client), @Employee (the employee's identification), @strDescripcion (part of the description).
-- @strNit is the gym's NIT, which @cdgimnasio already names.
CREATE PROCEDURE dbo.spConsultarRutina
    @cdgimnasio INT,
    @strNit VARCHAR(50) = NULL,
    @IdBranch INT = 0,
    @initialDate VARCHAR(10) = NULL,
    @finalDate VARCHAR(10) = NULL,
    @Identificacion VARCHAR(50) = NULL,
    @Employee VARCHAR(50) = NULL,
    @strDescripcion VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CL.cli_identifi,
           LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS Nombre,
           R.intPKRutina, R.strDescripcion, R.strCiclo, R.intDiasRutina, R.bitActivo, R.intEmpresa, R.intTipoRutina,
           R.datFechaCreacion AS FechaAsignacion,
           CASE WHEN E.emp_identifi IS NULL THEN NULL ELSE LTRIM(RTRIM(ISNULL(E.emp_nombre, '') + ' ' + ISNULL(E.emp_primer_apellido, ''))) END AS nombreEmp
    FROM dbo.tblRutinasClientes R
    INNER JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.strIdentificacionCliente AND CL.cdgimnasio = R.intEmpresa
    LEFT JOIN dbo.gim_empleados E ON E.emp_identifi = R.strIdentificacionEmpleado AND E.cdgimnasio = R.intEmpresa
    WHERE R.intEmpresa = @cdgimnasio
      AND (ISNULL(@IdBranch, 0) = 0 OR CL.cli_sucursal IS NULL OR CL.cli_sucursal = @IdBranch)
      AND (ISNULL(@initialDate, '') = '' OR CONVERT(VARCHAR(10), R.datFechaCreacion, 111) >= @initialDate)
      AND (ISNULL(@finalDate, '') = '' OR CONVERT(VARCHAR(10), R.datFechaCreacion, 111) <= @finalDate)
      AND (ISNULL(@Identificacion, '') = '' OR R.strIdentificacionCliente = @Identificacion)
      AND (ISNULL(@Employee, '') = '' OR R.strIdentificacionEmpleado = @Employee)
      AND (ISNULL(@strDescripcion, '') = '' OR R.strDescripcion LIKE '%' + @strDescripcion + '%')
    ORDER BY R.datFechaCreacion DESC;
END
GO
