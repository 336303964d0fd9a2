-- dbo.sp_ModComRptClientesRetirados: the clients that left: the commercial module's activities
-- (gim_ModComProgramActividad) committed between two days and closed (estado other than 1, programmed) with the client
-- not renewing (bitrenueva 0), with the client, the dates and the employee in charge. Caller: InformeBll
-- .InformeModComRptClientesRetirados (Informes/ModComRptClientesRetirados), result class sp_ModComRptClientesRetiradosResult.
CREATE PROCEDURE dbo.sp_ModComRptClientesRetirados
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT a.cli_identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           a.dtmfechaCreacion, a.dtmfechaComprom, a.emp_identifi,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado
    FROM dbo.gim_ModComProgramActividad a
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = a.cdgimnasio AND c.cli_identifi = a.cli_identifi
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = a.cdgimnasio AND e.emp_identifi = a.emp_identifi
    WHERE a.cdgimnasio = @cdgimnasio AND a.estado <> 1 AND a.bitrenueva = 0
      AND CAST(a.dtmfechaComprom AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    ORDER BY a.dtmfechaComprom;
END
GO
