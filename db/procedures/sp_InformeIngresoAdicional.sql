-- dbo.sp_InformeIngresoAdicional: the additional entries (gim_entradas_adicionales: a barrier opened by hand at the
-- access terminal, rows the terminals write) of gym @cdgimnasio on the days between @startDate and @endDate and the hours
-- of day from @startTime to @endTime (when the second is later), of branch @IdBranch (0: all) and of the branches of
-- company @nitCompany ('' or '0': all). Columns as AdditionalIncomeBLL.getReportAdditionalIncome reads them (the
-- additional entries report, Informes/Movement/AdditionalIncome, VigencyChanges2, ClientsWithVigentPlan2); the table
-- keeps no person, company, user or barrier type of an entry: those columns answer NULL.
CREATE PROCEDURE dbo.sp_InformeIngresoAdicional
    @cdgimnasio INT,
    @IdBranch INT,
    @nitCompany VARCHAR(50),
    @startDate DATETIME,
    @endDate DATETIME,
    @startTime DATETIME,
    @endTime DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT a.adi_numero, a.adi_fecha, a.adi_hora, a.adi_descripcion,
           CAST(NULL AS VARCHAR(50)) AS adi_IDPersona, CAST(NULL AS VARCHAR(200)) AS adi_NombrePersona,
           CAST(NULL AS VARCHAR(200)) AS adi_EmpresaPersona, CAST(NULL AS VARCHAR(200)) AS NombreUsuario,
           a.adi_sucursal, s.suc_strNombre AS Sucursal, CAST(NULL AS INT) AS adi_tipoBarrera
    FROM dbo.gim_entradas_adicionales a
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = a.cdgimnasio AND s.suc_intpkIdentificacion = a.adi_sucursal
    WHERE a.cdgimnasio = @cdgimnasio
      AND (ISNULL(@IdBranch, 0) = 0 OR a.adi_sucursal = @IdBranch)
      AND (ISNULL(@nitCompany, '') IN ('', '0') OR s.suc_strfkGimnasioNit = @nitCompany)
      AND CAST(a.adi_fecha AS DATE) BETWEEN CAST(@startDate AS DATE) AND CAST(@endDate AS DATE)
      AND (CAST(@endTime AS TIME) <= CAST(@startTime AS TIME)
           OR CAST(a.adi_hora AS TIME) BETWEEN CAST(@startTime AS TIME) AND CAST(@endTime AS TIME))
    ORDER BY a.adi_fecha, a.adi_hora;
END
GO
