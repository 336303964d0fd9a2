-- dbo.spConsultarCitasCliente: the medical appointments of a gym's client (CitasBll.ConsultarCitasCliente;
-- callers: Cliente/Principal ConsultaCitasreservas, Empleado/Modulo/Empleado_Modulo_Clientes.CitasYRetiro,
-- Clientes_Respaldo). Each row: intPkCita, strIdentificacionPaciente, datFechaCita,
-- timHoraInicialCita, timHoraFinalCita, bitCancelada, bitAtendida, the client's cli_nombres,
-- cli_primer_apellido, cli_segundo_apellido, PROFESIONAL (the employee's name), ESPECIALIDAD (the
-- specialty of that employee in the gym, through tblEspecialidadEmpleado as CitasBll joins it) and
-- Sucursal (the branch name). Callers sort the rows themselves.
CREATE PROCEDURE dbo.spConsultarCitasCliente
    @cdgimnasio INT,
    @CC NVARCHAR(15)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT C.intPkCita, C.strIdentificacionPaciente, C.datFechaCita,
           C.timHoraInicialCita, C.timHoraFinalCita, C.bitCancelada, C.bitAtendida,
           CL.cli_nombres, CL.cli_primer_apellido, CL.cli_segundo_apellido,
           LTRIM(RTRIM(ISNULL(EM.emp_nombre, '') + ' ' + ISNULL(EM.emp_primer_apellido, ''))) AS PROFESIONAL,
           (SELECT TOP 1 ES.strDescripcion
              FROM dbo.tblEspecialidadEmpleado EE
              INNER JOIN dbo.tblEspecialidades ES ON ES.intPkEspecialidad = EE.intFkEspecialidad AND ES.intEmpresa = EE.intEmpresa
             WHERE EE.strIdentificacionEmpleado = C.strIdentificacionEmpleado AND EE.intEmpresa = @cdgimnasio) AS ESPECIALIDAD,
           S.suc_strNombre AS Sucursal
    FROM dbo.tblCitas C
    LEFT JOIN dbo.gim_clientes CL ON CL.cli_identifi = C.strIdentificacionPaciente AND CL.cdgimnasio = C.intEmpresa
    LEFT JOIN dbo.gim_empleados EM ON EM.emp_identifi = C.strIdentificacionEmpleado AND EM.cdgimnasio = C.intEmpresa
    LEFT JOIN dbo.gim_sucursales S ON S.suc_intpkIdentificacion = C.intIdSucursal AND S.cdgimnasio = C.intEmpresa
    WHERE C.intEmpresa = @cdgimnasio
      AND C.strIdentificacionPaciente = @CC;
END
GO
