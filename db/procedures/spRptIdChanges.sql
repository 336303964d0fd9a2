-- dbo.spRptIdChanges: the changes of a client's identification (gim_cambio_id) made between two days, of one branch or
-- all (0), with the client's name under the new identification and the employee who made them (Usuario). Caller:
-- InformeBll.GetIdChanges (Informes/Administration/IdChanges).
CREATE PROCEDURE dbo.spRptIdChanges
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CAST(CAST(ci.cambio_id_anterior AS BIGINT) AS VARCHAR(20)) AS cambio_id_anterior,
           CAST(CAST(ci.cambio_id_actual AS BIGINT) AS VARCHAR(20)) AS cambio_id_actual,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre, ci.cambio_fecha_cambio,
           CAST(CAST(ci.cambio_usuario AS BIGINT) AS VARCHAR(20)) AS cambio_usuario, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Usuario,
           s.suc_intpkIdentificacion, s.suc_strNombre
    FROM dbo.gim_cambio_id ci
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = ci.cdgimnasio AND c.cli_identifi = CAST(CAST(ci.cambio_id_actual AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = ci.cdgimnasio AND e.emp_identifi = CAST(CAST(ci.cambio_usuario AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = ci.cdgimnasio AND s.suc_intpkIdentificacion = ci.cambio_sucursal
    WHERE ci.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR ci.cambio_sucursal = @intSucursal)
      AND CAST(ci.cambio_fecha_cambio AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    ORDER BY ci.cambio_fecha_cambio;
END
GO
