-- dbo.sp_InformeUtilidades: the profits report (InformeBll.InfUtilidades; caller: Empleado/Gastos/InformeUtilidades,
-- generarInformeUtilidadesWS). One row a branch (@idSucursal 0: every branch with income or expenses in the range):
-- ID, SUCURSAL, TOTAL_INGRESOS (the value, tax included, of the invoices not voided bought in the range,
-- gim_planes_usuario) and TOTAL_EGRESOS (the active expenses of the range by expense date, gim_gastos); the page works
-- out the profit.
CREATE PROCEDURE dbo.sp_InformeUtilidades
    @cdgimnasio INT,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @idSucursal INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT M.ID, ISNULL(S.suc_strNombre, CAST(M.ID AS VARCHAR(20))) AS SUCURSAL,
           CAST(SUM(M.ingreso) AS FLOAT) AS TOTAL_INGRESOS, CAST(SUM(M.egreso) AS FLOAT) AS TOTAL_EGRESOS
    FROM (SELECT P.plusu_sucursal AS ID, ISNULL(P.plusu_valor, 0) + ISNULL(P.plusu_valor_iva, 0) AS ingreso, 0 AS egreso
            FROM dbo.gim_planes_usuario P
           WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0
             AND P.plusu_fecha_compra >= @FechaDesde AND P.plusu_fecha_compra <= @FechaHasta
          UNION ALL
          SELECT G.g_intIdSucursal, 0, ISNULL(G.g_floValor, 0)
            FROM dbo.gim_gastos G
           WHERE G.cdgimnasio = @cdgimnasio AND G.g_estado = 'Activo'
             AND G.dtmFechaGasto >= @FechaDesde AND G.dtmFechaGasto <= @FechaHasta) M
    LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = @cdgimnasio AND S.suc_intpkIdentificacion = M.ID
    WHERE @idSucursal = 0 OR M.ID = @idSucursal
    GROUP BY M.ID, S.suc_strNombre
    ORDER BY M.ID;
END
GO
