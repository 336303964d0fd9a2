-- dbo.spRptClientsWithoutVigentPlan: the gym's active clients (cli_estado) of one branch or all (0) with no invoice
-- and no courtesy current on @dtmFechaInicio (not annulled, expiring on or after that day), with their group
-- (Nro, Grupo), age, their last invoice (plusu_numero_fact, plusu_codigo_plan, Vencimiento; NULL when they never
-- bought) and their commercial adviser (cli_comercial, Comercial); @ddlcomercialEmpleado ('0' or '': all) keeps the
-- clients of one adviser. @swtelemercadeo is taken as the caller sends it and filters nothing. Caller:
-- InformeBll.GetClientsWithoutVigentPlan (Informes/Administration/ClientsWithoutVigentPlan).
CREATE PROCEDURE dbo.spRptClientsWithoutVigentPlan
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicio DATETIME,
    @swtelemercadeo BIT = 0,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CAST(c.cli_codigo_grupo AS INT) AS Nro, g.gim_descripcion_grupo AS Grupo, c.cli_identifi, c.cli_telefono, c.cli_direccio,
           c.cli_mail, c.cli_celular, c.cli_telefono_oficina,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           DATEDIFF(YEAR, c.cli_fecha_nacimien, GETDATE()) AS Edad, s.suc_intpkIdentificacion, s.suc_strNombre,
           u.plusu_codigo_plan, u.plusu_fecha_vcto AS Vencimiento, u.plusu_numero_fact,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, ''))) AS Comercial
    FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = c.cdgimnasio AND s.suc_intpkIdentificacion = c.cli_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = c.cdgimnasio AND e.emp_identifi = CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_planes_usuario u ON u.cdgimnasio = c.cdgimnasio AND u.plusu_identifi_cliente = c.cli_identifi
          AND ISNULL(u.plusu_est_anulada, 0) = 0
          AND u.cdplusu = (SELECT MAX(l.cdplusu) FROM dbo.gim_planes_usuario l
                           WHERE l.cdgimnasio = c.cdgimnasio AND l.plusu_identifi_cliente = c.cli_identifi AND ISNULL(l.plusu_est_anulada, 0) = 0)
    WHERE c.cdgimnasio = @cdgimnasio
      AND ISNULL(c.cli_estado, 1) = 1
      AND (@intSucursal = 0 OR c.cli_sucursal = @intSucursal)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pu
                      WHERE pu.cdgimnasio = c.cdgimnasio AND pu.plusu_identifi_cliente = c.cli_identifi
                        AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND CAST(pu.plusu_fecha_vcto AS DATE) >= CAST(@dtmFechaInicio AS DATE))
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales pe
                      WHERE pe.cdgimnasio = c.cdgimnasio AND pe.plusu_identifi_cliente = c.cli_identifi
                        AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND CAST(pe.plusu_fecha_vcto AS DATE) >= CAST(@dtmFechaInicio AS DATE))
    ORDER BY Nombre;
END
GO
