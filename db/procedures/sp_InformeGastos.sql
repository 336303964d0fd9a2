-- dbo.sp_InformeGastos: the expenses report (GastosBll.selectReport; caller: Empleado/Gastos/InformeGastos,
-- selectReportWS). The gym's active expenses (gim_gastos, g_estado 'Activo', as the expenses page lists them) whose
-- expense date (dtmFechaGasto) lies in [@FechaDesde, @FechaHasta], of the branch, expense type (gim_tipo_gasto) and
-- subgroup (gim_sub_tipo_gasto) given (NULL: all). Columns the page reads: ANIO, MES, SUCURSAL, TIPO_GASTO (the
-- subgroup's kind), GRUPO (the type), SUBGRUPO, VALOR, ID_SUCURSAL, FechaPago (the date the expense was entered),
-- NumeroEgreso, FormaPago, dtmFechaGasto.
CREATE PROCEDURE dbo.sp_InformeGastos
    @cdgimnasio INT,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @idsucursal VARCHAR(20) = NULL,
    @idTipoGasto VARCHAR(20) = NULL,
    @idSubGrupo VARCHAR(20) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT YEAR(G.dtmFechaGasto) AS ANIO, MONTH(G.dtmFechaGasto) AS MES,
           ISNULL(S.suc_strNombre, CAST(G.g_intIdSucursal AS VARCHAR(20))) AS SUCURSAL,
           ISNULL(SB.subtg_tipo_gasto, '') AS TIPO_GASTO, ISNULL(TG.tg_descripcion, '') AS GRUPO, ISNULL(SB.subtg_descripcion, '') AS SUBGRUPO,
           G.g_floValor AS VALOR, G.g_intIdSucursal AS ID_SUCURSAL, ISNULL(G.g_dtmFechaCreacion, G.dtmFechaGasto) AS FechaPago,
           G.g_intNumeroEgreso AS NumeroEgreso, G.g_strFormaPago AS FormaPago, G.dtmFechaGasto
    FROM dbo.gim_gastos G
    LEFT JOIN dbo.gim_tipo_gasto TG ON TG.tg_codigo = G.g_intIdTipoGasto AND TG.cdgimnasio = G.cdgimnasio
    LEFT JOIN dbo.gim_sub_tipo_gasto SB ON SB.subtg_codigo = G.g_intIdSubGrupoTipoGasto AND SB.cdgimnasio = G.cdgimnasio
    LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = G.cdgimnasio AND S.suc_intpkIdentificacion = G.g_intIdSucursal
    WHERE G.cdgimnasio = @cdgimnasio AND G.g_estado = 'Activo'
      AND G.dtmFechaGasto >= @FechaDesde AND G.dtmFechaGasto <= @FechaHasta
      AND (@idsucursal IS NULL OR G.g_intIdSucursal = CAST(@idsucursal AS INT))
      AND (@idTipoGasto IS NULL OR G.g_intIdTipoGasto = CAST(@idTipoGasto AS INT))
      AND (@idSubGrupo IS NULL OR G.g_intIdSubGrupoTipoGasto = CAST(@idSubGrupo AS INT))
    ORDER BY G.dtmFechaGasto, G.g_intNumeroEgreso;
END
GO
