-- dbo.spSuscripcionesMP: a client's Mercado Pago subscriptions (PEL_SUSCRIPCION_MERCADO_PAGO) for
-- DebitAccountBll.GetSuscripcionPorCliente (Empleado/Informacion/DebitoAutomatico), in the columns its
-- ConvertToEntityAutomaticDebit reads for every automatic debit: DebitAccountID, cli_identifi, name, cardNumber (none
-- kept for a subscription), pla_codigo, planName, suc_strNombre, retry, lastRetry, nextPay, methodType
-- ('Mercado Pago'), AccountType, Active, ActiveState, registrationState, clientAddress, phone, CreationDate.
CREATE PROCEDURE dbo.spSuscripcionesMP
    @gymId INT,
    @identifi VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT s.ID AS DebitAccountID, s.Identificacion AS cli_identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, ''))) AS name,
           '' AS cardNumber, s.intIdPlan AS pla_codigo, p.pla_descripc AS planName, su.suc_strNombre,
           s.intReintentos AS retry, s.FechaUltimoReintento AS lastRetry, s.FechaProximoPago AS nextPay,
           'Mercado Pago' AS methodType, '' AS AccountType, s.bitEstado AS Active,
           CASE WHEN s.bitEstado = 1 THEN 'Activo' ELSE 'Inactivo' END AS ActiveState,
           CASE WHEN s.bitCancelarSuscripcion = 1 THEN 'Cancelada' ELSE 'Registrada' END AS registrationState,
           c.cli_direccio AS clientAddress, c.cli_celular AS phone, s.FechaCreacion AS CreationDate
    FROM dbo.PEL_SUSCRIPCION_MERCADO_PAGO s
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = s.cdgimnasio AND c.cli_identifi = s.Identificacion
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = s.cdgimnasio AND p.pla_codigo = s.intIdPlan
    LEFT JOIN dbo.gim_sucursales su ON su.cdgimnasio = s.cdgimnasio AND su.suc_intpkIdentificacion = s.intIdSucursal
    WHERE s.cdgimnasio = @gymId AND s.Identificacion = @identifi
    ORDER BY s.FechaCreacion DESC;
END
GO
