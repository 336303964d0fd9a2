-- dbo.spConsultadeEmpleadosFiltro: the gym's employees for the employee pages (Empleado/Modulo/Empleados and
-- Empleado/Maestros/Empleado_Maestros_Empleados: cargarEmpleados, filterEmployee). Filters: @estado ('' = any; '1',
-- 'true' or 'Activo' = active, any other value = not active) and @cargo ('' = any; a job position's code). Columns as
-- the pages read them: identifica, identificacionString, nombres (name and surnames), telefono, celular, fechaNaci,
-- direccion, fechaIngre, tipoempleado (gim_tipo_empleado), codigotarjeta, cargo (gim_cargos), estado.
CREATE PROCEDURE dbo.spConsultadeEmpleadosFiltro
    @cdgimnasio INT,
    @estado VARCHAR(20) = '',
    @cargo VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON;
    SELECT e.emp_identifi AS identifica, e.emp_identificacionString AS identificacionString,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS nombres,
           e.emp_telefono AS telefono, e.emp_celular AS celular, e.emp_fecha_nacimien AS fechaNaci,
           e.emp_direccio AS direccion, ISNULL(e.emp_fecha_ingreso, GETDATE()) AS fechaIngre,
           t.tipoemp_descripcion AS tipoempleado, e.emp_strcodtarjeta AS codigotarjeta, c.car_descripcio AS cargo,
           ISNULL(e.emp_estado, 0) AS estado
    FROM dbo.gim_empleados e
    LEFT JOIN dbo.gim_cargos c ON c.cdgimnasio = e.cdgimnasio AND c.car_codigo = e.emp_codigo_cargo
    LEFT JOIN dbo.gim_tipo_empleado t ON t.cdgimnasio = e.cdgimnasio AND t.tipoemp_codigo = e.emp_tipoEmpleado
    WHERE e.cdgimnasio = @cdgimnasio
      AND (ISNULL(@estado, '') = ''
           OR ISNULL(e.emp_estado, 0) = CASE WHEN @estado IN ('1', 'true', 'True', 'Activo') THEN 1 ELSE 0 END)
      AND (ISNULL(@cargo, '') = '' OR CAST(e.emp_codigo_cargo AS VARCHAR(20)) = @cargo)
    ORDER BY e.emp_nombre, e.emp_primer_apellido;
END
GO
