-- dbo.spRptSuspendedPlans: the freezes of plans (Tipo 'F': gim_con_fac of an invoice; Tipo 'C': gim_con_fac_esp of a
-- courtesy) still running or to come (ending today or later, not unfrozen: des_con 0, as the unfreeze of spFacturas_Est
-- and spFacturas_Est_Esp marks it), of one branch or all (0), of the clients of commercial
-- adviser @ddlcomercialEmpleado ('0' or '': all), with the client, plan and its classification. Caller:
-- InformeBll.GetSuspendedPlans (Informes/Movement/SuspendedPlans).
CREATE PROCEDURE dbo.spRptSuspendedPlans
    @cdgimnasio INT,
    @intSucursal INT,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.Tipo, v.num_fac_con, v.desc_mot_cong, v.fec_ini_con, v.fec_ter_con, v.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           p.pla_descripc, s.suc_intpkIdentificacion, s.suc_strNombre, cp.strClasificacionPlan
    FROM (SELECT 'F' AS Tipo, f.cdgimnasio, f.num_fac_con, f.desc_mot_cong, f.fec_ini_con, f.fec_ter_con, f.des_con, f.con_sucursal AS sucursal,
                 pu.plusu_identifi_cliente, pu.plusu_codigo_plan
          FROM dbo.gim_con_fac f
          INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = f.cdgimnasio AND pu.plusu_numero_fact = f.num_fac_con
                AND pu.plusu_fkdia_codigo = f.con_fkdia_codigo AND pu.plusu_sucursal = f.con_sucursal
          WHERE f.cdgimnasio = @cdgimnasio
          UNION ALL
          SELECT 'C', f.cdgimnasio, f.num_fac_con, f.desc_mot_cong, f.fec_ini_con, f.fec_ter_con, f.des_con, f.con_intfkSucursal,
                 pe.plusu_identifi_cliente, pe.plusu_codigo_plan
          FROM dbo.gim_con_fac_esp f
          INNER JOIN dbo.gim_planes_usuario_especiales pe ON pe.cdgimnasio = f.cdgimnasio AND pe.plusu_numero_fact = f.num_fac_con
          WHERE f.cdgimnasio = @cdgimnasio) v
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = v.cdgimnasio AND p.pla_codigo = v.plusu_codigo_plan
    LEFT JOIN dbo.gim_clasificacion_plan cp ON cp.cdgimnasio = p.cdgimnasio AND cp.intpkClasificacionPlan = p.pla_intfkClasificacion
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = v.cdgimnasio AND c.cli_identifi = v.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = v.cdgimnasio AND s.suc_intpkIdentificacion = v.sucursal
    WHERE (@intSucursal = 0 OR v.sucursal = @intSucursal)
      AND CAST(v.fec_ter_con AS DATE) >= CAST(GETDATE() AS DATE) AND ISNULL(v.des_con, 0) = 0
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY v.fec_ini_con;
END
GO
