-- dbo.sp_ModComRptPresupuestoVentas: each seller's renewals: the plans (gim_planes_usuario, not annulled) that expire
-- between two days of the clients whose seller is the employee (gim_clientes.cli_comercial): how many and for how much
-- (ClientesAVencer, ValorAVencer), those renewed (the client bought another plan ending later) and those not, and the
-- share renewed (PorcentCumplimiento, percent). Caller: InformeBll.InformeModComRptPresupuestoVentas
-- (Informes/ModComRptPresupuestoVentas), result class sp_ModComRptPresupuestoVentasResult.
CREATE PROCEDURE dbo.sp_ModComRptPresupuestoVentas
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT e.emp_identifi,
           MAX(LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '')))) AS Empleado,
           CAST(COUNT(*) AS INT) AS ClientesAVencer, SUM(ISNULL(v.plusu_valor, 0)) AS ValorAVencer,
           CAST(SUM(v.renovado) AS INT) AS CantidadRenovados, SUM(CASE WHEN v.renovado = 1 THEN ISNULL(v.plusu_valor, 0) ELSE 0 END) AS ValorRenovados,
           CAST(SUM(1 - v.renovado) AS INT) AS CantidadNORenovados, SUM(CASE WHEN v.renovado = 0 THEN ISNULL(v.plusu_valor, 0) ELSE 0 END) AS ValorNORenovados,
           CAST(SUM(v.renovado) * 100 / COUNT(*) AS INT) AS PorcentCumplimiento
    FROM (SELECT pu.plusu_valor, c.cli_comercial, c.cdgimnasio,
                 CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario n
                                   WHERE n.cdgimnasio = pu.cdgimnasio AND n.plusu_identifi_cliente = pu.plusu_identifi_cliente
                                     AND ISNULL(n.plusu_est_anulada, 0) = 0 AND n.plusu_fecha_vcto > pu.plusu_fecha_vcto
                                     AND NOT (n.plusu_numero_fact = pu.plusu_numero_fact AND n.plusu_sucursal = pu.plusu_sucursal AND n.plusu_fkdia_codigo = pu.plusu_fkdia_codigo))
                      THEN 1 ELSE 0 END AS renovado
          FROM dbo.gim_planes_usuario pu
          INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
          WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND ISNULL(c.cli_comercial, 0) <> 0
            AND CAST(pu.plusu_fecha_vcto AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)) v
    INNER JOIN dbo.gim_empleados e ON e.cdgimnasio = v.cdgimnasio AND e.emp_identifi = CAST(CAST(v.cli_comercial AS BIGINT) AS VARCHAR(15))
    GROUP BY e.emp_identifi
    ORDER BY Empleado;
END
GO
