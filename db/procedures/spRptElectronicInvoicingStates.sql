-- dbo.spRptElectronicInvoicingStates: the state of the electronic invoicing of the invoices bought between two days
-- (text), of branch @Branch (0: all), of invoice @Identifier (prefix and number; sent only when chosen): 'Enviada'
-- when the invoice has its document from the technological supplier (DocumentID), with its CUFE as the response,
-- 'No enviada' otherwise (no date, as the caller reads it); @State ('' or '0': all) is an ElectronicState id or
-- description. Caller: ElectronicStatesBLL.GetElectronicInvoicingStates (Informes/Movement/ElectronicInvoicingState).
CREATE PROCEDURE dbo.spRptElectronicInvoicingStates
    @Branch INT = 0,
    @dtmDateIni DATETIME,
    @dtmFechaEnd DATETIME,
    @State VARCHAR(50) = '',
    @Identifier VARCHAR(50) = NULL,
    @GymId INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.* FROM (
        SELECT ISNULL(pu.Prefijo_DIAN, '') + CAST(pu.plusu_numero_fact AS VARCHAR(20)) AS Identifier, pu.plusu_identifi_cliente AS ID_Client,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Name_Client, CASE WHEN pu.DocumentID IS NULL THEN 'No enviada' ELSE 'Enviada' END AS ElectronicStateDescription,
               CASE WHEN pu.DocumentID IS NULL THEN NULL ELSE pu.plusu_fecha_compra END AS ElectronicStateDate,
               pu.CUFE AS ElectronicStateResponse, s.suc_strNombre AS BranchName, pu.plusu_fecha_compra
        FROM dbo.gim_planes_usuario pu
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
        LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
        WHERE pu.cdgimnasio = @GymId
          AND ISNULL(pu.isElectronicInvoicing, 0) = 1
          AND (ISNULL(@Branch, 0) = 0 OR pu.plusu_sucursal = @Branch)
          AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmDateIni AS DATE) AND CAST(@dtmFechaEnd AS DATE)) v
    WHERE (@Identifier IS NULL OR v.Identifier = @Identifier OR v.Identifier LIKE '%' + @Identifier)
      AND (ISNULL(@State, '') IN ('', '0') OR v.ElectronicStateDescription = @State
           OR v.ElectronicStateDescription = (SELECT es.Description FROM dbo.ElectronicState es WHERE CAST(es.ElectronicStateID AS VARCHAR(20)) = @State))
    ORDER BY v.plusu_fecha_compra;
END
GO
