-- dbo.spRpInformeDeCartera: the receivables: credits (gim_creditos) not paid and not annulled, of branch @branchId (0:
-- all), of the branches of company @strNit ('0' or '': all), of client @clientId ('' all), of the invoices of plan
-- @Plan ('0' or '': all), older than @ddlAntiguedad days ('' or '0': any age), with what remains and its age in days.
-- Caller: InformeBll.GetInformeDeCartera (no page calls it yet).
CREATE PROCEDURE dbo.spRpInformeDeCartera
    @gymId INT,
    @strNit VARCHAR(50) = '0',
    @branchId INT = 0,
    @clientId VARCHAR(20) = '',
    @ddlAntiguedad VARCHAR(20) = '0',
    @Plan VARCHAR(20) = '0'
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @dias INT = 0;
    IF ISNUMERIC(ISNULL(@ddlAntiguedad, '')) = 1 SET @dias = CAST(@ddlAntiguedad AS INT);

    SELECT CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) AS Identificacion, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, s.suc_strNombre AS Sucursal,
           cr.cre_factura AS Factura, p.pla_descripc AS [Plan], cr.cre_fecha AS Fecha, cr.cre_valor AS Valor, cr.cre_valor_abono AS Abonado,
           ISNULL(cr.cre_valor, 0) - ISNULL(cr.cre_valor_abono, 0) AS Saldo, DATEDIFF(DAY, cr.cre_fecha, GETDATE()) AS Antiguedad
    FROM dbo.gim_creditos cr
    LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = cr.cdgimnasio AND pu.plusu_numero_fact = cr.cre_factura
          AND pu.plusu_fkdia_codigo = cr.cre_fkdia_codigo AND pu.plusu_sucursal = cr.cre_sucursal
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = cr.cdgimnasio AND c.cli_identifi = CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = cr.cdgimnasio AND s.suc_intpkIdentificacion = cr.cre_sucursal
    WHERE cr.cdgimnasio = @gymId
      AND ISNULL(cr.cre_pagado, 0) = 0 AND ISNULL(cr.cre_anulado, 0) = 0
      AND (ISNULL(@branchId, 0) = 0 OR cr.cre_sucursal = @branchId)
      AND (ISNULL(@strNit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @strNit)
      AND (ISNULL(@clientId, '') = '' OR CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) = @clientId)
      AND (ISNULL(@Plan, '0') IN ('0', '') OR CAST(pu.plusu_codigo_plan AS VARCHAR(20)) = @Plan)
      AND DATEDIFF(DAY, cr.cre_fecha, GETDATE()) >= @dias
    ORDER BY Antiguedad DESC;
END
GO
