-- dbo.sp_ValidationAccessCodigoQr: the access code of a gym by its QR text (CodigosQrBLL.validationAccess, read by
-- WebServices/Generic1.asmx validationAccess): PK_codigoId, cdgimnasio, branch, creationDate, toEntry, toExit, qr,
-- bitActivo, identifi of gim_codigosQr, and sin_huella, the "no fingerprint" flag of the client (isClient) or of the
-- employee the code belongs to (0 when neither is found). No row when the gym has no such code.
CREATE PROCEDURE dbo.sp_ValidationAccessCodigoQr
    @cdgimnasio INT,
    @qr VARCHAR(MAX)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT TOP 1 q.PK_codigoId, q.cdgimnasio, q.branch, q.creationDate, q.toEntry, q.toExit, q.qr, q.bitActivo,
           CASE WHEN ISNULL(q.isClient, 0) = 1
                THEN ISNULL((SELECT TOP 1 c.cli_sin_huella FROM dbo.gim_clientes c
                             WHERE c.cdgimnasio = q.cdgimnasio AND c.cli_identifi = q.identifi), 0)
                ELSE ISNULL((SELECT TOP 1 e.emp_sin_huella FROM dbo.gim_empleados e
                             WHERE e.cdgimnasio = q.cdgimnasio AND e.emp_identifi = q.identifi), 0)
           END AS sin_huella,
           q.identifi
    FROM dbo.gim_codigosQr q
    WHERE q.cdgimnasio = @cdgimnasio AND LTRIM(RTRIM(q.qr)) = LTRIM(RTRIM(@qr))
    ORDER BY q.PK_codigoId DESC;
END
GO
