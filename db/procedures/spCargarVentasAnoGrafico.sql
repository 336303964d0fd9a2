-- dbo.spCargarVentasAnoGrafico: the manager's home dashboard of a year (GraficosMensualesBll.CargarDatosAnuales;
-- callers: Empleado/Principal/GraficasGerente and Empleado_Principal_GraficasGerente1, CargarDatos(sucursal, year)).
-- Four result sets, one chart each, each with a row of actual figures (bitPresupuesto 0, strTipoMes 'Real')
-- computed from the gym's own records, and the budget row (bitPresupuesto 1, strTipoMes 'Presupuesto') where one is
-- stored for the year in the chart's budget table:
--   0: sales, fltEnero..fltDiciembre: the value of the invoices not voided (gim_planes_usuario.plusu_valor) by month
--      of purchase; budget tblVentasPorAno.
--   1: active clients, intEnero..: clients with an invoice whose plan period (plusu_fecha_inicio..plusu_fecha_vcto)
--      touches the month; budget tblClientesActivos.
--   2: prospects, intEnero..: clients registered in the month (gim_clientes.cli_fecha_ingreso) without any invoice;
--      budget tblProspectosClientes.
--   3: new clients, intEnero..: clients whose first invoice falls in the month.
-- GraficasGerente reads intEnero.. of sets 1-3; GraficasGerente1 reads intPorcEnero.. of sets 1-2 (the share of
-- the budget reached, NULL where no budget row is stored: the page shows 0). @intSucursal 0: every branch.
CREATE PROCEDURE dbo.spCargarVentasAnoGrafico
    @intAno INT,
    @cdGimnasio INT,
    @intSucursal INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CAST(0 AS BIT) AS bitPresupuesto, 'Real' AS strTipoMes, @intAno AS intAno,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 1 THEN P.plusu_valor END), 0) AS FLOAT) AS fltEnero,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 2 THEN P.plusu_valor END), 0) AS FLOAT) AS fltFebrero,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 3 THEN P.plusu_valor END), 0) AS FLOAT) AS fltMarzo,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 4 THEN P.plusu_valor END), 0) AS FLOAT) AS fltAbril,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 5 THEN P.plusu_valor END), 0) AS FLOAT) AS fltMayo,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 6 THEN P.plusu_valor END), 0) AS FLOAT) AS fltJunio,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 7 THEN P.plusu_valor END), 0) AS FLOAT) AS fltJulio,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 8 THEN P.plusu_valor END), 0) AS FLOAT) AS fltAgosto,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 9 THEN P.plusu_valor END), 0) AS FLOAT) AS fltSeptiembre,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 10 THEN P.plusu_valor END), 0) AS FLOAT) AS fltOctubre,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 11 THEN P.plusu_valor END), 0) AS FLOAT) AS fltNoviembre,
           CAST(ISNULL(SUM(CASE WHEN MONTH(P.plusu_fecha_compra) = 12 THEN P.plusu_valor END), 0) AS FLOAT) AS fltDiciembre
    FROM dbo.gim_planes_usuario P
    WHERE P.cdgimnasio = @cdGimnasio AND YEAR(P.plusu_fecha_compra) = @intAno
      AND ISNULL(P.plusu_est_anulada, 0) = 0 AND (@intSucursal = 0 OR P.plusu_sucursal = @intSucursal)
    UNION ALL
    SELECT CAST(1 AS BIT) AS bitPresupuesto, 'Presupuesto' AS strTipoMes, B.intAno,
           SUM(B.fltEnero) AS fltEnero, SUM(B.fltFebrero) AS fltFebrero, SUM(B.fltMarzo) AS fltMarzo, SUM(B.fltAbril) AS fltAbril, SUM(B.fltMayo) AS fltMayo, SUM(B.fltJunio) AS fltJunio, SUM(B.fltJulio) AS fltJulio, SUM(B.fltAgosto) AS fltAgosto, SUM(B.fltSeptiembre) AS fltSeptiembre, SUM(B.fltOctubre) AS fltOctubre, SUM(B.fltNoviembre) AS fltNoviembre, SUM(B.fltDiciembre) AS fltDiciembre
    FROM dbo.tblVentasPorAno B
    WHERE B.intCdGimnasio = @cdGimnasio AND B.intAno = @intAno AND (@intSucursal = 0 OR B.intSucursal = @intSucursal)
      AND B.bitPresupuesto = 1
    GROUP BY B.intAno;

    SELECT CAST(0 AS BIT) AS bitPresupuesto, 'Real' AS strTipoMes, @intAno AS intAno,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 1, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 1, 1) THEN P.plusu_identifi_cliente END) AS intEnero,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 2, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 2, 1) THEN P.plusu_identifi_cliente END) AS intFebrero,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 3, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 3, 1) THEN P.plusu_identifi_cliente END) AS intMarzo,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 4, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 4, 1) THEN P.plusu_identifi_cliente END) AS intAbril,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 5, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 5, 1) THEN P.plusu_identifi_cliente END) AS intMayo,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 6, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 6, 1) THEN P.plusu_identifi_cliente END) AS intJunio,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 7, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 7, 1) THEN P.plusu_identifi_cliente END) AS intJulio,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 8, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 8, 1) THEN P.plusu_identifi_cliente END) AS intAgosto,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 9, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 9, 1) THEN P.plusu_identifi_cliente END) AS intSeptiembre,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 10, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 10, 1) THEN P.plusu_identifi_cliente END) AS intOctubre,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 11, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 11, 1) THEN P.plusu_identifi_cliente END) AS intNoviembre,
           COUNT(DISTINCT CASE WHEN P.plusu_fecha_inicio <= EOMONTH(DATEFROMPARTS(@intAno, 12, 1)) AND P.plusu_fecha_vcto >= DATEFROMPARTS(@intAno, 12, 1) THEN P.plusu_identifi_cliente END) AS intDiciembre,
           CAST(NULL AS INT) AS intPorcEnero, CAST(NULL AS INT) AS intPorcFebrero, CAST(NULL AS INT) AS intPorcMarzo, CAST(NULL AS INT) AS intPorcAbril, CAST(NULL AS INT) AS intPorcMayo, CAST(NULL AS INT) AS intPorcJunio, CAST(NULL AS INT) AS intPorcJulio, CAST(NULL AS INT) AS intPorcAgosto, CAST(NULL AS INT) AS intPorcSeptiembre, CAST(NULL AS INT) AS intPorcOctubre, CAST(NULL AS INT) AS intPorcNoviembre, CAST(NULL AS INT) AS intPorcDiciembre
    FROM dbo.gim_planes_usuario P
    WHERE P.cdgimnasio = @cdGimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0
      AND (@intSucursal = 0 OR P.plusu_sucursal = @intSucursal)
    UNION ALL
    SELECT CAST(1 AS BIT) AS bitPresupuesto, 'Presupuesto' AS strTipoMes, B.intAno,
           SUM(B.intEnero) AS intEnero, SUM(B.intFebrero) AS intFebrero, SUM(B.intMarzo) AS intMarzo, SUM(B.intAbril) AS intAbril, SUM(B.intMayo) AS intMayo, SUM(B.intJunio) AS intJunio, SUM(B.intJulio) AS intJulio, SUM(B.intAgosto) AS intAgosto, SUM(B.intSeptiembre) AS intSeptiembre, SUM(B.intOctubre) AS intOctubre, SUM(B.intNoviembre) AS intNoviembre, SUM(B.intDiciembre) AS intDiciembre, CAST(NULL AS INT) AS intPorcEnero, CAST(NULL AS INT) AS intPorcFebrero, CAST(NULL AS INT) AS intPorcMarzo, CAST(NULL AS INT) AS intPorcAbril, CAST(NULL AS INT) AS intPorcMayo, CAST(NULL AS INT) AS intPorcJunio, CAST(NULL AS INT) AS intPorcJulio, CAST(NULL AS INT) AS intPorcAgosto, CAST(NULL AS INT) AS intPorcSeptiembre, CAST(NULL AS INT) AS intPorcOctubre, CAST(NULL AS INT) AS intPorcNoviembre, CAST(NULL AS INT) AS intPorcDiciembre
    FROM dbo.tblClientesActivos B
    WHERE B.intCdGimnasio = @cdGimnasio AND B.intAno = @intAno AND (@intSucursal = 0 OR B.intSucursal = @intSucursal)
      AND B.bitPresupuesto = 1
    GROUP BY B.intAno;

    SELECT CAST(0 AS BIT) AS bitPresupuesto, 'Real' AS strTipoMes, @intAno AS intAno,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 1 THEN 1 END) AS intEnero,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 2 THEN 1 END) AS intFebrero,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 3 THEN 1 END) AS intMarzo,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 4 THEN 1 END) AS intAbril,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 5 THEN 1 END) AS intMayo,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 6 THEN 1 END) AS intJunio,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 7 THEN 1 END) AS intJulio,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 8 THEN 1 END) AS intAgosto,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 9 THEN 1 END) AS intSeptiembre,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 10 THEN 1 END) AS intOctubre,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 11 THEN 1 END) AS intNoviembre,
           COUNT(CASE WHEN MONTH(C.cli_fecha_ingreso) = 12 THEN 1 END) AS intDiciembre,
           CAST(NULL AS INT) AS intPorcEnero, CAST(NULL AS INT) AS intPorcFebrero, CAST(NULL AS INT) AS intPorcMarzo, CAST(NULL AS INT) AS intPorcAbril, CAST(NULL AS INT) AS intPorcMayo, CAST(NULL AS INT) AS intPorcJunio, CAST(NULL AS INT) AS intPorcJulio, CAST(NULL AS INT) AS intPorcAgosto, CAST(NULL AS INT) AS intPorcSeptiembre, CAST(NULL AS INT) AS intPorcOctubre, CAST(NULL AS INT) AS intPorcNoviembre, CAST(NULL AS INT) AS intPorcDiciembre
    FROM dbo.gim_clientes C
    WHERE C.cdgimnasio = @cdGimnasio AND YEAR(C.cli_fecha_ingreso) = @intAno
      AND (@intSucursal = 0 OR C.cli_sucursal = @intSucursal)
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario P
                       WHERE P.cdgimnasio = C.cdgimnasio AND P.plusu_identifi_cliente = C.cli_identifi AND ISNULL(P.plusu_est_anulada, 0) = 0)
    UNION ALL
    SELECT CAST(1 AS BIT) AS bitPresupuesto, 'Presupuesto' AS strTipoMes, B.intAno,
           SUM(B.intEnero) AS intEnero, SUM(B.intFebrero) AS intFebrero, SUM(B.intMarzo) AS intMarzo, SUM(B.intAbril) AS intAbril, SUM(B.intMayo) AS intMayo, SUM(B.intJunio) AS intJunio, SUM(B.intJulio) AS intJulio, SUM(B.intAgosto) AS intAgosto, SUM(B.intSeptiembre) AS intSeptiembre, SUM(B.intOctubre) AS intOctubre, SUM(B.intNoviembre) AS intNoviembre, SUM(B.intDiciembre) AS intDiciembre, CAST(NULL AS INT) AS intPorcEnero, CAST(NULL AS INT) AS intPorcFebrero, CAST(NULL AS INT) AS intPorcMarzo, CAST(NULL AS INT) AS intPorcAbril, CAST(NULL AS INT) AS intPorcMayo, CAST(NULL AS INT) AS intPorcJunio, CAST(NULL AS INT) AS intPorcJulio, CAST(NULL AS INT) AS intPorcAgosto, CAST(NULL AS INT) AS intPorcSeptiembre, CAST(NULL AS INT) AS intPorcOctubre, CAST(NULL AS INT) AS intPorcNoviembre, CAST(NULL AS INT) AS intPorcDiciembre
    FROM dbo.tblProspectosClientes B
    WHERE B.intCdGimnasio = @cdGimnasio AND B.intAno = @intAno AND (@intSucursal = 0 OR B.intSucursal = @intSucursal)
      AND B.bitPresupuesto = 1
    GROUP BY B.intAno;

    SELECT CAST(0 AS BIT) AS bitPresupuesto, 'Real' AS strTipoMes, @intAno AS intAno,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 1 THEN 1 END) AS intEnero,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 2 THEN 1 END) AS intFebrero,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 3 THEN 1 END) AS intMarzo,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 4 THEN 1 END) AS intAbril,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 5 THEN 1 END) AS intMayo,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 6 THEN 1 END) AS intJunio,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 7 THEN 1 END) AS intJulio,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 8 THEN 1 END) AS intAgosto,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 9 THEN 1 END) AS intSeptiembre,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 10 THEN 1 END) AS intOctubre,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 11 THEN 1 END) AS intNoviembre,
           COUNT(CASE WHEN MONTH(F.datPrimera) = 12 THEN 1 END) AS intDiciembre
    FROM (SELECT P.plusu_identifi_cliente, MIN(P.plusu_fecha_compra) AS datPrimera
            FROM dbo.gim_planes_usuario P
           WHERE P.cdgimnasio = @cdGimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0
             AND (@intSucursal = 0 OR P.plusu_sucursal = @intSucursal)
           GROUP BY P.plusu_identifi_cliente) F
    WHERE YEAR(F.datPrimera) = @intAno;
END
GO
