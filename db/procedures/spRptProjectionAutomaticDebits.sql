-- dbo.spRptProjectionAutomaticDebits: the automatic debits by branch and day between two days (text yyyyMMdd), of
-- branch @BranchID (0: all); with @Consolidated all branches as one (BranchID 0, 'CONSOLIDADO'). TypeDt (the kinds
-- the caller reads): 'Projection' the recurring charges due (PEL_CobroRecuDebito.crd_FechaSiguientePago, the plan's
-- value), 'collection' the approved debits (gim_MvtoDebAutom), 'Carter' the charges due and still pending
-- (crd_cobropendiente), 'cancellations' the inactive charges by their last retry, 'Freezing' the freezes of invoices
-- starting that day (gim_con_fac); NumberOfRegister and TotalValue a day; Compliance the branch's collected value in
-- percent of its projection. Caller: InformeBll.RptProjectionAutomaticDebits
-- (Informes/ProjectionAutomaticDebits/ProjectionAutomaticDebits).
CREATE PROCEDURE dbo.spRptProjectionAutomaticDebits
    @GymID INT,
    @BranchID INT = 0,
    @Datefrom DATETIME,
    @DateTo DATETIME,
    @Consolidated BIT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT 'Projection' AS TypeDt, d.crd_intSucursal AS BranchID, CAST(d.crd_FechaSiguientePago AS DATE) AS DateDay, ISNULL(p.pla_valor, 0) AS Valor
    INTO #movimientos
    FROM dbo.PEL_CobroRecuDebito d
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = d.crd_cdgimnasio AND p.pla_codigo = d.crd_intPlan
    WHERE d.crd_cdgimnasio = @GymID AND ISNULL(d.crd_activa, 0) = 1
      AND CAST(d.crd_FechaSiguientePago AS DATE) BETWEEN CAST(@Datefrom AS DATE) AND CAST(@DateTo AS DATE);

    INSERT INTO #movimientos (TypeDt, BranchID, DateDay, Valor)
    SELECT 'Carter', d.crd_intSucursal, CAST(d.crd_FechaSiguientePago AS DATE), ISNULL(p.pla_valor, 0)
    FROM dbo.PEL_CobroRecuDebito d
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = d.crd_cdgimnasio AND p.pla_codigo = d.crd_intPlan
    WHERE d.crd_cdgimnasio = @GymID AND ISNULL(d.crd_cobropendiente, 0) = 1
      AND CAST(d.crd_FechaSiguientePago AS DATE) BETWEEN CAST(@Datefrom AS DATE) AND CAST(@DateTo AS DATE);

    INSERT INTO #movimientos (TypeDt, BranchID, DateDay, Valor)
    SELECT 'cancellations', d.crd_intSucursal, CAST(d.crd_FechaUltimoReintento AS DATE), ISNULL(p.pla_valor, 0)
    FROM dbo.PEL_CobroRecuDebito d
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = d.crd_cdgimnasio AND p.pla_codigo = d.crd_intPlan
    WHERE d.crd_cdgimnasio = @GymID AND ISNULL(d.crd_activa, 0) = 0
      AND CAST(d.crd_FechaUltimoReintento AS DATE) BETWEEN CAST(@Datefrom AS DATE) AND CAST(@DateTo AS DATE);

    INSERT INTO #movimientos (TypeDt, BranchID, DateDay, Valor)
    SELECT 'collection', m.mvtoDA_sucursal, CAST(m.mvtoDA_fecha AS DATE), ISNULL(m.mvtoDA_valor, 0)
    FROM dbo.gim_MvtoDebAutom m
    WHERE m.cdgimnasio = @GymID AND ISNULL(m.mvtoDA_aprobado, 0) = 1
      AND CAST(m.mvtoDA_fecha AS DATE) BETWEEN CAST(@Datefrom AS DATE) AND CAST(@DateTo AS DATE);

    INSERT INTO #movimientos (TypeDt, BranchID, DateDay, Valor)
    SELECT 'Freezing', f.con_sucursal, CAST(f.fec_ini_con AS DATE), ISNULL(pu.plusu_valor, 0)
    FROM dbo.gim_con_fac f
    LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = f.cdgimnasio AND pu.plusu_numero_fact = f.num_fac_con
          AND pu.plusu_fkdia_codigo = f.con_fkdia_codigo AND pu.plusu_sucursal = f.con_sucursal
    WHERE f.cdgimnasio = @GymID
      AND CAST(f.fec_ini_con AS DATE) BETWEEN CAST(@Datefrom AS DATE) AND CAST(@DateTo AS DATE);

    UPDATE #movimientos SET BranchID = 0 WHERE ISNULL(@Consolidated, 0) = 1;
    DELETE FROM #movimientos WHERE ISNULL(@Consolidated, 0) = 0 AND ISNULL(@BranchID, 0) <> 0 AND BranchID <> @BranchID;

    SELECT m.TypeDt, m.TypeDt AS typeDt, m.BranchID,
           CASE WHEN m.BranchID = 0 THEN 'CONSOLIDADO' ELSE MAX(s.suc_strNombre) END AS BranchName,
           m.DateDay, COUNT(*) AS NumberOfRegister, SUM(m.Valor) AS TotalValue,
           CAST(CASE WHEN (SELECT SUM(x.Valor) FROM #movimientos x WHERE x.BranchID = m.BranchID AND x.TypeDt = 'Projection') > 0
                     THEN ISNULL((SELECT SUM(x.Valor) FROM #movimientos x WHERE x.BranchID = m.BranchID AND x.TypeDt = 'collection'), 0) * 100
                          / (SELECT SUM(x.Valor) FROM #movimientos x WHERE x.BranchID = m.BranchID AND x.TypeDt = 'Projection')
                     ELSE 0 END AS DECIMAL(18, 2)) AS Compliance
    FROM #movimientos m
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = @GymID AND s.suc_intpkIdentificacion = m.BranchID
    GROUP BY m.TypeDt, m.BranchID, m.DateDay
    ORDER BY m.BranchID, m.TypeDt, m.DateDay;

    DROP TABLE #movimientos;
END
GO
