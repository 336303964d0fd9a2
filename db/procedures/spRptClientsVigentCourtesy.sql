-- dbo.spRptClientsVigentCourtesy: the courtesies (gim_planes_usuario_especiales) current at some day between the two
-- dates (starting on or before the last, expiring on or after the first), of one branch or all (0), not annulled,
-- with the employee who gave them (Usuario). Callers: InformeBll.GetClientsVigentCourtesy (four parameters) and
-- GetClientsVigentCourtesyClient (Informes/Administration/ClientsVigentCourtesy), which also sends @identifi (one
-- client; '' all) and @ddlcomercialEmpleado ('0' or '': all) and reads Telefono_Celular.
CREATE PROCEDURE dbo.spRptClientsVigentCourtesy
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @identifi VARCHAR(20) = '',
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pe.plusu_codigo_plan, p.pla_descripc, pe.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           LTRIM(RTRIM(ISNULL(c.cli_telefono, '') + ' ' + ISNULL(c.cli_celular, ''))) AS Telefono_Celular,
           pe.plusu_fecha_compra, pe.plusu_fecha_inicio, pe.plusu_fecha_vcto,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Usuario,
           c.cli_mail, s.suc_intpkIdentificacion, s.suc_strNombre
    FROM dbo.gim_planes_usuario_especiales pe
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pe.cdgimnasio AND p.pla_codigo = pe.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pe.cdgimnasio AND c.cli_identifi = pe.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pe.cdgimnasio AND s.suc_intpkIdentificacion = pe.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = pe.cdgimnasio AND e.emp_identifi = pe.plusu_usuario
    WHERE pe.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pe.plusu_sucursal = @intSucursal)
      AND ISNULL(pe.plusu_est_anulada, 0) = 0
      AND CAST(ISNULL(pe.plusu_fecha_inicio, pe.plusu_fecha_compra) AS DATE) <= CAST(@dtmFechaFinal AS DATE)
      AND CAST(pe.plusu_fecha_vcto AS DATE) >= CAST(@dtmFechaInicial AS DATE)
      AND (ISNULL(@identifi, '') = '' OR pe.plusu_identifi_cliente = @identifi)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pe.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY Nombre, pe.plusu_fecha_vcto;
END
GO
