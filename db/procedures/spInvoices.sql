-- dbo.spInvoices: the client's invoices by action (PlanesUsuarioBll.GetInvoicesByClient and its callers):
--   Quantity                         the number of the client's invoices of plan @planId (0: any), not annulled
--                                    (GetQuantityInvoices reads the first value);
--   GetPendingCreditsByRegistration  the client's registration credits not paid nor annulled, with their date cre_fecha
--                                    (the QR access code is refused when one is due);
--   GetInvoicesToReactivation        the client's expired, not annulled invoices of plans that allow reactivation
--                                    (gim_planes.bitReactivation), as eInvoicesToReactivation: invoiceId, branchId,
--                                    dianId, userId, planId, planName, tickets (left of the invoice).
CREATE PROCEDURE dbo.spInvoices
    @gymId INT,
    @clientId VARCHAR(50),
    @planId INT = 0,
    @action VARCHAR(100)
AS
BEGIN
    SET NOCOUNT ON;

    IF @action = 'Quantity'
        SELECT COUNT(*) AS quantity
        FROM dbo.gim_planes_usuario p
        WHERE p.cdgimnasio = @gymId AND p.plusu_identifi_cliente = @clientId AND ISNULL(p.plusu_est_anulada, 0) = 0
          AND (@planId = 0 OR p.plusu_codigo_plan = @planId);
    ELSE IF @action = 'GetPendingCreditsByRegistration'
        SELECT c.cre_numero, c.cre_factura, c.cre_fecha, c.cre_valor, c.cre_valor_abono, c.cre_fkdia_codigo
        FROM dbo.gim_creditos c
        WHERE c.cdgimnasio = @gymId AND CAST(CAST(c.cre_identifi AS BIGINT) AS VARCHAR(50)) = @clientId
          AND c.cre_bitIsRegistration = 1 AND ISNULL(c.cre_pagado, 0) = 0 AND ISNULL(c.cre_anulado, 0) = 0;
    ELSE IF @action = 'GetInvoicesToReactivation'
        SELECT p.plusu_numero_fact AS invoiceId, p.plusu_sucursal AS branchId, p.plusu_fkdia_codigo AS dianId, p.plusu_usuario AS userId,
               p.plusu_codigo_plan AS planId, ISNULL(pl.pla_descripc, '') AS planName, ISNULL(p.plusu_tiq_disponible, 0) AS tickets
        FROM dbo.gim_planes_usuario p
        JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan
        WHERE p.cdgimnasio = @gymId AND p.plusu_identifi_cliente = @clientId AND ISNULL(p.plusu_est_anulada, 0) = 0
          AND pl.bitReactivation = 1 AND p.plusu_fecha_vcto < CAST(GETDATE() AS DATE)
          AND (@planId = 0 OR p.plusu_codigo_plan = @planId)
        ORDER BY p.plusu_fecha_vcto DESC;
END
GO
