-- dbo.spRptAppEntries: the entries made with the mobile app (LogAppMobile) between two days, of branch @branchId (0:
-- all), of the branches of company @strNit ('0' or '': all), of client @clientId ('' all), of the clients of
-- commercial adviser @ddlcomercialEmpleado ('0' or '': all); one row an entry. Caller: InformeBll.GetAppEntries
-- (Informes/AppEntries).
CREATE PROCEDURE dbo.spRptAppEntries
    @gymId INT,
    @strNit VARCHAR(50) = '0',
    @branchId INT = 0,
    @clientId VARCHAR(20) = '',
    @initialDate DATETIME,
    @finalDate DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT l.intSucursal AS branchId, s.suc_strNombre AS branchName, c.cli_mail AS email, l.strIdentificacion AS cli_identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS clientName, l.dtmFecha AS entryDate
    FROM dbo.LogAppMobile l
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = l.cdgimnasio AND c.cli_identifi = l.strIdentificacion
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = l.cdgimnasio AND s.suc_intpkIdentificacion = l.intSucursal
    WHERE l.cdgimnasio = @gymId
      AND (ISNULL(@branchId, 0) = 0 OR l.intSucursal = @branchId)
      AND (ISNULL(@strNit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @strNit)
      AND (ISNULL(@clientId, '') = '' OR l.strIdentificacion = @clientId)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND CAST(l.dtmFecha AS DATE) BETWEEN CAST(@initialDate AS DATE) AND CAST(@finalDate AS DATE)
    ORDER BY l.dtmFecha;
END
GO
