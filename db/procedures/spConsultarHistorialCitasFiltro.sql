-- dbo.spConsultarHistorialCitasFiltro: the medical appointments of a gym, filtered (caller: Medisoft/Citas
-- HistorialCitas consultarHistorialCitas, web method historialDeCitas). Each row: intPkCita, strIdentificacionPaciente,
-- CORREO and CELULAR (the patient's), cli_nombres, cli_primer_apellido, cli_segundo_apellido, strIdentificacionEmpleado,
-- emp_nombre, emp_primer_apellido, emp_segundo_apellido, strDescripcion (the professional's specialty in the gym),
-- datFechaCita, timHoraInicialCita, timHoraFinalCita, bitCancelada, bitAtendida, Sucursal (the branch name). Filters,
-- each left out when empty: @estado, in the words the page shows ("Atendida", "Cancelada", "Pendiente por atención",
-- "No Asisitio": neither attended nor cancelled, until 20 hours after the appointment's day begins or after that, as the
-- page tells them apart), @cdprofesional (the professional's identification), @fechadesde and @fechahasta (yyyy/MM/dd),
-- @intIDSucursal (the branch).
CREATE PROCEDURE dbo.spConsultarHistorialCitasFiltro
    @cdgimnasio INT,
    @estado VARCHAR(50) = '',
    @cdprofesional VARCHAR(15) = '',
    @fechadesde VARCHAR(10) = '',
    @fechahasta VARCHAR(10) = '',
    @intIDSucursal VARCHAR(10) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT C.intPkCita, C.strIdentificacionPaciente, CL.cli_mail AS CORREO, CL.cli_celular AS CELULAR,
           CL.cli_nombres, CL.cli_primer_apellido, CL.cli_segundo_apellido,
           C.strIdentificacionEmpleado, EM.emp_nombre, EM.emp_primer_apellido, EM.emp_segundo_apellido,
           (SELECT TOP 1 ES.strDescripcion
              FROM dbo.tblEspecialidadEmpleado EE
              INNER JOIN dbo.tblEspecialidades ES ON ES.intPkEspecialidad = EE.intFkEspecialidad AND ES.intEmpresa = EE.intEmpresa
             WHERE EE.strIdentificacionEmpleado = C.strIdentificacionEmpleado AND EE.intEmpresa = C.intEmpresa) AS strDescripcion,
           C.datFechaCita, C.timHoraInicialCita, C.timHoraFinalCita, C.bitCancelada, C.bitAtendida,
           S.suc_strNombre AS Sucursal
    FROM dbo.tblCitas C
    LEFT JOIN dbo.gim_clientes CL ON CL.cli_identifi = C.strIdentificacionPaciente AND CL.cdgimnasio = C.intEmpresa
    LEFT JOIN dbo.gim_empleados EM ON EM.emp_identifi = C.strIdentificacionEmpleado AND EM.cdgimnasio = C.intEmpresa
    LEFT JOIN dbo.gim_sucursales S ON S.suc_intpkIdentificacion = C.intIdSucursal AND S.cdgimnasio = C.intEmpresa
    WHERE C.intEmpresa = @cdgimnasio
      AND (ISNULL(@cdprofesional, '') = '' OR C.strIdentificacionEmpleado = @cdprofesional)
      AND (ISNULL(@fechadesde, '') = '' OR CONVERT(VARCHAR(10), C.datFechaCita, 111) >= @fechadesde)
      AND (ISNULL(@fechahasta, '') = '' OR CONVERT(VARCHAR(10), C.datFechaCita, 111) <= @fechahasta)
      AND (ISNULL(@intIDSucursal, '') = '' OR C.intIdSucursal = CONVERT(INT, @intIDSucursal))
      AND (ISNULL(@estado, '') = ''
           OR (@estado = 'Atendida' AND C.bitAtendida = 1 AND C.bitCancelada = 0)
           OR (@estado = 'Cancelada' AND C.bitCancelada = 1 AND C.bitAtendida = 0)
           OR (@estado LIKE 'Pendiente%' AND C.bitAtendida = C.bitCancelada AND DATEADD(HOUR, 20, CAST(CAST(C.datFechaCita AS DATE) AS DATETIME)) >= GETDATE())
           OR (@estado LIKE 'No Asis%' AND C.bitAtendida = C.bitCancelada AND DATEADD(HOUR, 20, CAST(CAST(C.datFechaCita AS DATE) AS DATETIME)) < GETDATE()))
    ORDER BY C.datFechaCita DESC, C.timHoraInicialCita;
END
GO
