-- dbo.sp_Resumen_Con: the header lines (DESCRIPCION) of the final report of a medical appointment (Medisoft/Paciente/
-- HistoriaClinica, cargarInformacionResumen): @idconsulta the appointment (tblCitas.intPkCita) of the gym; @tipo 1 the
-- patient's lines (name, identification, birth date, phone; gim_clientes), 2 the appointment's (day and hour, the
-- professional, gim_empleados). The report's name @Informe comes from the page's script, which the repository does not
-- hold; every name gets the same header. Caller: InformeBll.GetDatosResumenint.
CREATE PROCEDURE dbo.sp_Resumen_Con
    @Informe VARCHAR(50) = '',
    @idconsulta VARCHAR(20),
    @cdgimnasio INT,
    @tipo INT = 1
AS
BEGIN
    SET NOCOUNT ON;

    SELECT x.DESCRIPCION
    FROM (SELECT 1 AS orden, 'Paciente: ' + LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS DESCRIPCION
          FROM dbo.tblCitas ci INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = ci.intEmpresa AND c.cli_identifi = ci.strIdentificacionPaciente
          WHERE ci.intEmpresa = @cdgimnasio AND ci.intPkCita = CAST(@idconsulta AS INT) AND @tipo = 1
          UNION ALL
          SELECT 2, 'Identificación: ' + ci.strIdentificacionPaciente
          FROM dbo.tblCitas ci WHERE ci.intEmpresa = @cdgimnasio AND ci.intPkCita = CAST(@idconsulta AS INT) AND @tipo = 1
          UNION ALL
          SELECT 3, 'Fecha de nacimiento: ' + ISNULL(CONVERT(VARCHAR(10), c.cli_fecha_nacimien, 111), '')
          FROM dbo.tblCitas ci INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = ci.intEmpresa AND c.cli_identifi = ci.strIdentificacionPaciente
          WHERE ci.intEmpresa = @cdgimnasio AND ci.intPkCita = CAST(@idconsulta AS INT) AND @tipo = 1
          UNION ALL
          SELECT 4, 'Teléfono: ' + ISNULL(c.cli_celular, ISNULL(c.cli_telefono, ''))
          FROM dbo.tblCitas ci INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = ci.intEmpresa AND c.cli_identifi = ci.strIdentificacionPaciente
          WHERE ci.intEmpresa = @cdgimnasio AND ci.intPkCita = CAST(@idconsulta AS INT) AND @tipo = 1
          UNION ALL
          SELECT 5, 'Fecha de la cita: ' + CONVERT(VARCHAR(10), ci.datFechaCita, 111) + ' ' + ISNULL(CAST(ci.timHoraInicialCita AS VARCHAR(5)), '')
          FROM dbo.tblCitas ci WHERE ci.intEmpresa = @cdgimnasio AND ci.intPkCita = CAST(@idconsulta AS INT) AND @tipo = 2
          UNION ALL
          SELECT 6, 'Profesional: ' + ISNULL(LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, ''))), ci.strIdentificacionEmpleado)
          FROM dbo.tblCitas ci LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = ci.intEmpresa AND e.emp_identifi = ci.strIdentificacionEmpleado
          WHERE ci.intEmpresa = @cdgimnasio AND ci.intPkCita = CAST(@idconsulta AS INT) AND @tipo = 2) x
    ORDER BY x.orden;
END
GO
