-- dbo.spCargarInformeKPIs_AfiliadosGeneros_Lupa: the drill-down of the members by sex of the KPI report
-- (InformeBll.cargarInformeKPIs_generosAfiliados_Lupa; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarAfiliados_GenerosLupa). Members: clients with a plan not voided (gim_planes_usuario) of the branch (@intsucursal 0: all) whose period touches the month; sex as gim_sexos names gim_clientes.cli_sexo. One row a month of
-- the month @mes/@anio or each month from it to @mesHasta/@anioHasta (the drill-down's period) and sex with members: Sexo, cantidad, ANIO, MES, Cantidadgenero (the month's women's count|%|men's
-- count|%, as the page splits it). @strNit does not narrow the gym's rows.
CREATE PROCEDURE dbo.spCargarInformeKPIs_AfiliadosGeneros_Lupa
    @cdgimnasio INT,
    @strNit VARCHAR(50) = NULL,
    @intsucursal INT = 0,
    @mes VARCHAR(2),
    @anio VARCHAR(4),
    @mesHasta VARCHAR(2) = NULL,
    @anioHasta VARCHAR(4) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @d DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1);
    DECLARE @h DATETIME = CASE WHEN ISNULL(@mesHasta, '') = '' OR ISNULL(@anioHasta, '') = '' THEN DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1) ELSE DATEFROMPARTS(CAST(@anioHasta AS INT), CAST(@mesHasta AS INT), 1) END;
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @h
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END
    SELECT DISTINCT M.ini, P.plusu_identifi_cliente AS cliente, ISNULL(S.sex_nombre, 'SIN DEFINIR') AS sexo
    INTO #a
    FROM #meses M
    INNER JOIN dbo.gim_planes_usuario P ON P.plusu_fecha_inicio < DATEADD(month, 1, M.ini) AND P.plusu_fecha_vcto >= M.ini
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = P.cdgimnasio AND C.cli_identifi = P.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sexos S ON S.cdgimnasio = P.cdgimnasio AND S.sex_codigo = C.cli_sexo
    WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0 AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal);

    SELECT A.sexo AS Sexo, COUNT(*) AS cantidad, YEAR(A.ini) AS ANIO, MONTH(A.ini) AS MES,
           CAST(T.f AS VARCHAR(10)) + '|' + CAST(ISNULL(100 * T.f / NULLIF(T.total, 0), 0) AS VARCHAR(10)) + '|'
           + CAST(T.m AS VARCHAR(10)) + '|' + CAST(ISNULL(100 * T.m / NULLIF(T.total, 0), 0) AS VARCHAR(10)) AS Cantidadgenero
    FROM #a A
    INNER JOIN (SELECT ini, COUNT(*) AS total, COUNT(CASE WHEN sexo = 'FEMENINO' THEN 1 END) AS f, COUNT(CASE WHEN sexo = 'MASCULINO' THEN 1 END) AS m
                  FROM #a GROUP BY ini) T ON T.ini = A.ini
    GROUP BY A.ini, A.sexo, T.f, T.m, T.total
    ORDER BY A.ini, A.sexo;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
