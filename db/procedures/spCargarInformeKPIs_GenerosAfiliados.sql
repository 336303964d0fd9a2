-- dbo.spCargarInformeKPIs_GenerosAfiliados: the members by sex of the KPI report (InformeBll.cargarInformeKPIs_generosAfiliados;
-- caller: Informes/InformesKPIs/InformesKPIsModulo, CargarInformeKPIs). The members active in the month @mes/@anio (a
-- plan not voided, gim_planes_usuario, of the branch, @intsucursal 0: all, whose period touches the month) by their
-- sex (gim_clientes.cli_sexo, named as gim_sexos names it): one row a sex with members: Sexo, cantidad, ANIO, MES and
-- Cantidadgenero, which the page splits at '|' as women's count|women's %|men's count|men's %.
-- @strNit does not narrow the gym's rows.
CREATE PROCEDURE dbo.spCargarInformeKPIs_GenerosAfiliados
    @cdgimnasio INT,
    @strNit VARCHAR(50) = NULL,
    @mes VARCHAR(2),
    @anio VARCHAR(4),
    @intsucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @m0 DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1);

    SELECT DISTINCT P.plusu_identifi_cliente AS cliente, ISNULL(S.sex_nombre, 'SIN DEFINIR') AS sexo
    INTO #a
    FROM dbo.gim_planes_usuario P
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = P.cdgimnasio AND C.cli_identifi = P.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sexos S ON S.cdgimnasio = P.cdgimnasio AND S.sex_codigo = C.cli_sexo
    WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0 AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal)
      AND P.plusu_fecha_inicio < DATEADD(month, 1, @m0) AND P.plusu_fecha_vcto >= @m0;

    DECLARE @total INT = (SELECT COUNT(*) FROM #a);
    DECLARE @f INT = (SELECT COUNT(*) FROM #a WHERE sexo = 'FEMENINO'), @m INT = (SELECT COUNT(*) FROM #a WHERE sexo = 'MASCULINO');
    DECLARE @partes VARCHAR(100) = CAST(@f AS VARCHAR(10)) + '|' + CAST(ISNULL(100 * @f / NULLIF(@total, 0), 0) AS VARCHAR(10)) + '|'
                                 + CAST(@m AS VARCHAR(10)) + '|' + CAST(ISNULL(100 * @m / NULLIF(@total, 0), 0) AS VARCHAR(10));

    SELECT sexo AS Sexo, COUNT(*) AS cantidad, CAST(@anio AS INT) AS ANIO, CAST(@mes AS INT) AS MES, @partes AS Cantidadgenero
    FROM #a
    GROUP BY sexo
    ORDER BY sexo;

    DROP TABLE #a;
END
GO
