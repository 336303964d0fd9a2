-- dbo.sp_Informes: the staff's chart reports over the range @FechaDesdeGD to @FechaHastaGD (days, as text: yyyyMMdd from
-- Informes/Ventas, yyyy/MM/dd from InformeBll.GetDatosInforme; @FechaDesde/@FechaHasta of the LINQ to SQL mapping
-- AbstractEntityDataContext.sp_Informes when those are not given), of the branch @cdsucursal (0: all) of the company
-- @nit ('0' or '': all). The report names come from the pages' dropdowns, which the repository does not hold; the
-- names answered are the ones the pages' markup offers, each in the shape its callers read:
--   VentasPorPlan: id (plan), label (its name), cantidad (plans sold: invoices not annulled) - Informes/Ventas
--     (id, label, cantidad by position); the clients behind a bar: sp_Informes_Det.
--   EntradasPorHora: Hora (label and id), Entradas, Hombres, Mujeres, Empleados (entries of gim_entradas_usuarios by hour
--     of entry; men and women by the client's cli_sexo, gim_sexos; employees' own entries) - Informes/Usos (columns 0 to 4
--     by position), InformePrueba (columns 0 and 1: the hour, its entries), and the chart pages.
--   EdadesPorSexo: Sexo (MASCULINO / FEMENINO) and the 13 age bands (under 15, 15-20, ..., 66-70, over 70) of the clients
--     who came in the range - Usos and InformePrueba (consultarDatosInformeSexos).
--   ClientesNuevos: Fecha, Clientes (clients who joined, cli_fecha_ingreso, by day) - Informes/Registro's chart.
--   AltasYBajas: Mes, Altas (clients' first plans bought), Bajas (clients whose latest plan ended) by month -
--     Informes/Formularios_AltasYBajas' chart.
--   FormasDePago: FormaPago, Valor (what the invoices bought in the range were paid with) - Informes/SistemaDePagos' chart.
-- Callers: InformeBll.GetDatosInforme (GoogleChartsClass.cargarDatos, Usos, InformePrueba), Ventas.GetDatosInforme.
CREATE PROCEDURE dbo.sp_Informes
    @Informe VARCHAR(50),
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @FechaDesdeGD VARCHAR(15) = NULL,
    @FechaHastaGD VARCHAR(15) = NULL,
    @nit VARCHAR(50) = '0',
    @FechaDesde VARCHAR(15) = NULL,
    @FechaHasta VARCHAR(15) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @desde DATE = CAST(REPLACE(ISNULL(@FechaDesdeGD, @FechaDesde), '/', '') AS DATE);
    DECLARE @hasta DATE = CAST(REPLACE(ISNULL(@FechaHastaGD, @FechaHasta), '/', '') AS DATE);

    CREATE TABLE #suc (id INT);
    INSERT INTO #suc (id)
    SELECT s.suc_intpkIdentificacion FROM dbo.gim_sucursales s
    WHERE s.cdgimnasio = @cdgimnasio AND (ISNULL(@cdsucursal, 0) = 0 OR s.suc_intpkIdentificacion = @cdsucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit);

    IF @Informe = 'VentasPorPlan'
        SELECT pu.plusu_codigo_plan AS id, ISNULL(MAX(pl.pla_descripc), 'Plan ' + CAST(pu.plusu_codigo_plan AS VARCHAR(10))) AS label, COUNT(*) AS cantidad
        FROM dbo.gim_planes_usuario pu
        LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = pu.cdgimnasio AND pl.pla_codigo = pu.plusu_codigo_plan
        WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_sucursal IN (SELECT id FROM #suc)
          AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN @desde AND @hasta
        GROUP BY pu.plusu_codigo_plan
        ORDER BY label;
    ELSE IF @Informe = 'EntradasPorHora'
        SELECT RIGHT('0' + CAST(DATEPART(HOUR, e.enusu_hora_entrada) AS VARCHAR(2)), 2) + ':00' AS Hora, COUNT(*) AS Entradas,
               SUM(CASE WHEN c.cli_sexo = 2 THEN 1 ELSE 0 END) AS Hombres, SUM(CASE WHEN c.cli_sexo = 1 THEN 1 ELSE 0 END) AS Mujeres,
               SUM(CASE WHEN em.emp_identifi IS NOT NULL THEN 1 ELSE 0 END) AS Empleados
        FROM dbo.gim_entradas_usuarios e
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = e.cdgimnasio AND c.cli_identifi = e.enusu_identifi
        LEFT JOIN (SELECT DISTINCT emp_identifi FROM dbo.gim_empleados WHERE cdgimnasio = @cdgimnasio) em ON em.emp_identifi = e.enusu_identifi
        WHERE e.cdgimnasio = @cdgimnasio AND e.enusu_sucursal IN (SELECT id FROM #suc)
          AND CAST(e.enusu_fecha_entrada AS DATE) BETWEEN @desde AND @hasta
        GROUP BY DATEPART(HOUR, e.enusu_hora_entrada)
        ORDER BY Hora;
    ELSE IF @Informe = 'EdadesPorSexo'
        SELECT CASE WHEN x.sexo = 2 THEN 'MASCULINO' ELSE 'FEMENINO' END AS Sexo,
               SUM(CASE WHEN x.edad < 15 THEN 1 ELSE 0 END) AS e14, SUM(CASE WHEN x.edad BETWEEN 15 AND 20 THEN 1 ELSE 0 END) AS e15_20,
               SUM(CASE WHEN x.edad BETWEEN 21 AND 25 THEN 1 ELSE 0 END) AS e21_25, SUM(CASE WHEN x.edad BETWEEN 26 AND 30 THEN 1 ELSE 0 END) AS e26_30,
               SUM(CASE WHEN x.edad BETWEEN 31 AND 35 THEN 1 ELSE 0 END) AS e31_35, SUM(CASE WHEN x.edad BETWEEN 36 AND 40 THEN 1 ELSE 0 END) AS e36_40,
               SUM(CASE WHEN x.edad BETWEEN 41 AND 45 THEN 1 ELSE 0 END) AS e41_45, SUM(CASE WHEN x.edad BETWEEN 46 AND 50 THEN 1 ELSE 0 END) AS e46_50,
               SUM(CASE WHEN x.edad BETWEEN 51 AND 55 THEN 1 ELSE 0 END) AS e51_55, SUM(CASE WHEN x.edad BETWEEN 56 AND 60 THEN 1 ELSE 0 END) AS e56_60,
               SUM(CASE WHEN x.edad BETWEEN 61 AND 65 THEN 1 ELSE 0 END) AS e61_65, SUM(CASE WHEN x.edad BETWEEN 66 AND 70 THEN 1 ELSE 0 END) AS e66_70,
               SUM(CASE WHEN x.edad > 70 THEN 1 ELSE 0 END) AS e70
        FROM (SELECT c.cli_identifi, MAX(c.cli_sexo) AS sexo, MAX(FLOOR(DATEDIFF(DAY, c.cli_fecha_nacimien, @hasta) / 365.25)) AS edad
              FROM dbo.gim_entradas_usuarios e
              INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = e.cdgimnasio AND c.cli_identifi = e.enusu_identifi
              WHERE e.cdgimnasio = @cdgimnasio AND e.enusu_sucursal IN (SELECT id FROM #suc)
                AND CAST(e.enusu_fecha_entrada AS DATE) BETWEEN @desde AND @hasta
              GROUP BY c.cli_identifi) x
        GROUP BY CASE WHEN x.sexo = 2 THEN 'MASCULINO' ELSE 'FEMENINO' END
        ORDER BY Sexo DESC;
    ELSE IF @Informe = 'ClientesNuevos'
        SELECT CONVERT(VARCHAR(10), c.cli_fecha_ingreso, 111) AS Fecha, COUNT(*) AS Clientes
        FROM dbo.gim_clientes c
        WHERE c.cdgimnasio = @cdgimnasio AND c.cli_sucursal IN (SELECT id FROM #suc)
          AND CAST(c.cli_fecha_ingreso AS DATE) BETWEEN @desde AND @hasta
        GROUP BY CONVERT(VARCHAR(10), c.cli_fecha_ingreso, 111)
        ORDER BY Fecha;
    ELSE IF @Informe = 'AltasYBajas'
        SELECT m.Mes, SUM(m.alta) AS Altas, SUM(m.baja) AS Bajas
        FROM (SELECT CONVERT(VARCHAR(7), pu.plusu_fecha_compra, 111) AS Mes, 1 AS alta, 0 AS baja
              FROM dbo.gim_planes_usuario pu
              WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_sucursal IN (SELECT id FROM #suc)
                AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN @desde AND @hasta
                AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario a WHERE a.cdgimnasio = pu.cdgimnasio AND ISNULL(a.plusu_est_anulada, 0) = 0
                                AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente AND a.plusu_fecha_compra < pu.plusu_fecha_compra)
              UNION ALL
              SELECT CONVERT(VARCHAR(7), pu.plusu_fecha_vcto, 111), 0, 1
              FROM dbo.gim_planes_usuario pu
              WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_sucursal IN (SELECT id FROM #suc)
                AND CAST(pu.plusu_fecha_vcto AS DATE) BETWEEN @desde AND @hasta
                AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario a WHERE a.cdgimnasio = pu.cdgimnasio AND ISNULL(a.plusu_est_anulada, 0) = 0
                                AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente AND a.plusu_fecha_vcto > pu.plusu_fecha_vcto)) m
        GROUP BY m.Mes
        ORDER BY m.Mes;
    ELSE IF @Informe = 'FormasDePago'
        SELECT ISNULL(MAX(fp.pag_descrip), 'Forma de pago ' + CAST(d.det_codigo_pago AS VARCHAR(10))) AS FormaPago, SUM(d.det_valor_pago) AS Valor
        FROM dbo.gim_detalle_factura d
        INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = d.cdgimnasio AND pu.plusu_numero_fact = d.det_factura
              AND pu.plusu_sucursal = d.det_sucursal AND pu.plusu_fkdia_codigo = d.det_fkdia_codigo
        LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = d.cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
        WHERE d.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_sucursal IN (SELECT id FROM #suc)
          AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN @desde AND @hasta
        GROUP BY d.det_codigo_pago
        ORDER BY FormaPago;
    ELSE
        SELECT CAST(NULL AS VARCHAR(10)) AS id, CAST(NULL AS VARCHAR(50)) AS label, 0 AS cantidad WHERE 1 = 0;
END
GO
