-- dbo.spCargarVentasMesGraficos: the employee's home dashboard of the current month
-- (GraficosMensualesBll.CargarDatosMensuales; callers: Empleado/Principal/GraficasEmpleado and GraficasEmpleado1,
-- CargarDatos, with the session's gym, branch and identification). Two result sets:
--   0: one row in the columns of tblCumplimientoMetas. The ...Ppto figures are the budget stored there for the gym,
--      branch, employee (strIdComercial), year and month (0 where none is stored); the ...Real figures and the button
--      counts are computed from the gym's records of the branch: fltVentasReal the value of the employee's invoices
--      of the month (gim_planes_usuario.plusu_usuario), intPorRetenReal the % of the plans ending this month whose
--      client bought again, intClienActReal the clients with a plan in force today, intPorPropClienReal the % of the
--      clients registered this month who bought, intActividadesReal the employee's commercial activities of the month
--      (gim_ModCom_Enc, intIDResponsable); the buttons: birthdays and registration anniversaries of the month, clients without any
--      invoice, clients with a plan in force and no entry this month, clients whose plans all ended, new clients
--      (first invoice this month), renewed clients (invoice this month after an earlier one), continuous clients
--      (renewed before the earlier plan ended), plans ending this month; professions' days and special dates 0
--      (the gym keeps no such dates).
--   1: the month's sales of the branch by plan: strDescripcionPlan, fltValor.
CREATE PROCEDURE dbo.spCargarVentasMesGraficos
    @cdGimnasio INT,
    @intSucursal INT,
    @strEmpleado VARCHAR(15)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);
    DECLARE @desde DATETIME = DATEFROMPARTS(YEAR(@hoy), MONTH(@hoy), 1);
    DECLARE @hasta DATETIME = DATEADD(month, 1, @desde);

    SELECT P.plusu_identifi_cliente AS cliente, P.plusu_fecha_compra AS compra, P.plusu_fecha_inicio AS inicio,
           P.plusu_fecha_vcto AS vcto, P.plusu_valor AS valor, P.plusu_usuario AS usuario, P.plusu_codigo_plan AS plan_
    INTO #fac
    FROM dbo.gim_planes_usuario P
    WHERE P.cdgimnasio = @cdGimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0 AND P.plusu_sucursal = @intSucursal;

    SELECT CAST(ISNULL(M.fltVentasPpto, 0) AS FLOAT) AS fltVentasPpto,
           CAST(ISNULL((SELECT SUM(valor) FROM #fac WHERE usuario = @strEmpleado AND compra >= @desde AND compra < @hasta), 0) AS FLOAT) AS fltVentasReal,
           ISNULL(M.intPorRetenPpto, 0) AS intPorRetenPpto,
           ISNULL((SELECT 100 * COUNT(DISTINCT CASE WHEN EXISTS (SELECT 1 FROM #fac N WHERE N.cliente = F.cliente AND N.compra > F.compra) THEN F.cliente END)
                          / NULLIF(COUNT(DISTINCT F.cliente), 0)
                     FROM #fac F WHERE F.vcto >= @desde AND F.vcto < @hasta), 0) AS intPorRetenReal,
           ISNULL(M.intClienActPpto, 0) AS intClienActPpto,
           (SELECT COUNT(DISTINCT cliente) FROM #fac WHERE inicio <= @hoy AND vcto >= @hoy) AS intClienActReal,
           ISNULL(M.intPorPropClienPpto, 0) AS intPorPropClienPpto,
           ISNULL((SELECT 100 * COUNT(CASE WHEN EXISTS (SELECT 1 FROM #fac F WHERE F.cliente = C.cli_identifi) THEN 1 END) / NULLIF(COUNT(*), 0)
                     FROM dbo.gim_clientes C
                    WHERE C.cdgimnasio = @cdGimnasio AND C.cli_sucursal = @intSucursal
                      AND C.cli_fecha_ingreso >= @desde AND C.cli_fecha_ingreso < @hasta), 0) AS intPorPropClienReal,
           ISNULL(M.intActividadesPpto, 0) AS intActividadesPpto,
           (SELECT COUNT(*) FROM dbo.gim_ModCom_Enc A
             INNER JOIN dbo.gim_empleados EM ON EM.cdgimnasio = A.cdgimnasio AND EM.cdempleado = A.intIDResponsable
             WHERE A.cdgimnasio = @cdGimnasio AND A.intSucursal = @intSucursal AND EM.emp_identifi = @strEmpleado
               AND A.dtmFecha >= @desde AND A.dtmFecha < @hasta) AS intActividadesReal,
           @cdGimnasio AS intCdGimnasio, @intSucursal AS intSucGym, YEAR(@hoy) AS intAno, MONTH(@hoy) AS intMes,
           (SELECT COUNT(*) FROM dbo.gim_clientes C WHERE C.cdgimnasio = @cdGimnasio AND C.cli_sucursal = @intSucursal
               AND MONTH(C.cli_fecha_nacimien) = MONTH(@hoy)) AS intCumpleañosMes,
           (SELECT COUNT(*) FROM dbo.gim_clientes C WHERE C.cdgimnasio = @cdGimnasio AND C.cli_sucursal = @intSucursal
               AND MONTH(C.cli_fecha_ingreso) = MONTH(@hoy) AND YEAR(C.cli_fecha_ingreso) < YEAR(@hoy)) AS intAniversariosMes,
           0 AS intDiasDeProfesionesMes,
           0 AS intFechasEspecialesMes,
           (SELECT COUNT(*) FROM dbo.gim_clientes C WHERE C.cdgimnasio = @cdGimnasio AND C.cli_sucursal = @intSucursal
               AND NOT EXISTS (SELECT 1 FROM #fac F WHERE F.cliente = C.cli_identifi)) AS intProspectosSinCompra,
           (SELECT COUNT(DISTINCT F.cliente) FROM #fac F WHERE F.inicio <= @hoy AND F.vcto >= @hoy
               AND NOT EXISTS (SELECT 1 FROM dbo.gim_entradas_usuarios E WHERE E.cdgimnasio = @cdGimnasio
                                  AND E.enusu_identifi = F.cliente AND E.enusu_fecha_entrada >= @desde)) AS intClientesPlanSinAsistir,
           (SELECT COUNT(DISTINCT F.cliente) FROM #fac F
             WHERE NOT EXISTS (SELECT 1 FROM #fac V WHERE V.cliente = F.cliente AND V.vcto >= @hoy)) AS intClientesSinPlanVigente,
           (SELECT COUNT(*) FROM (SELECT cliente FROM #fac GROUP BY cliente HAVING MIN(compra) >= @desde AND MIN(compra) < @hasta) N) AS intClientesNuevos,
           (SELECT COUNT(DISTINCT F.cliente) FROM #fac F WHERE F.compra >= @desde AND F.compra < @hasta
               AND EXISTS (SELECT 1 FROM #fac A WHERE A.cliente = F.cliente AND A.compra < @desde)) AS intClientesRenovados,
           (SELECT COUNT(DISTINCT F.cliente) FROM #fac F WHERE F.compra >= @desde AND F.compra < @hasta
               AND EXISTS (SELECT 1 FROM #fac A WHERE A.cliente = F.cliente AND A.compra < @desde AND A.vcto >= F.compra)) AS intClientesContinuos,
           (SELECT COUNT(*) FROM #fac WHERE vcto >= @desde AND vcto < @hasta) AS intPlanVencerseMes,
           0 AS intMasCliente,
           @strEmpleado AS strIdComercial
    FROM (SELECT 1 AS uno) U
    LEFT JOIN dbo.tblCumplimientoMetas M ON M.intCdGimnasio = @cdGimnasio AND M.intSucGym = @intSucursal
         AND M.intAno = YEAR(@hoy) AND M.intMes = MONTH(@hoy) AND M.strIdComercial = @strEmpleado;

    SELECT ISNULL(PL.pla_descripc, 'SIN PLAN') AS strDescripcionPlan, CAST(SUM(F.valor) AS FLOAT) AS fltValor
    FROM #fac F
    LEFT JOIN dbo.gim_planes PL ON PL.pla_codigo = F.plan_ AND PL.cdgimnasio = @cdGimnasio
    WHERE F.compra >= @desde AND F.compra < @hasta
    GROUP BY ISNULL(PL.pla_descripc, 'SIN PLAN');

    DROP TABLE #fac;
END
GO
