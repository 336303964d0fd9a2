-- dbo.spDebitAccount: a gym's automatic debits to a bank account (DebitAccount, with the account AccountDebitAccount)
-- by @action:
--   GetListDebitAccount                 (DebitAccountBll.GetListDebitAccount / GetListDebitAccountClient; the page
--                                       Empleado/Informacion/DebitoAutomatico): the debits of client @identifi (NULL: all),
--                                       active ones when @registrationState is 1 (RegistrationState.AVAILABLE), else all,
--                                       in the columns ConvertToEntityAutomaticDebit reads for every automatic debit (as
--                                       spSuscripcionesMP): DebitAccountID, cli_identifi, name, cardNumber (the account
--                                       number), pla_codigo, planName, suc_strNombre, retry, lastRetry, nextPay (none kept
--                                       for a debit), methodType ('2': the page handles types "1"/"2" as debits to an
--                                       account), AccountType, Active, ActiveState, registrationState (its State),
--                                       clientAddress, phone, CreationDate;
--   getAccountDebitAccountPendingByBank (AccountDebitAccountBll, the bank subscription file of DebitoAutomatico): the
--                                       gym's active accounts in state PENDING with their holder, account, bank code and
--                                       branch; the file's fields that no table keeps (novelty, retries, criterion,
--                                       frequency, days, partial debit, account description) come empty.
CREATE PROCEDURE dbo.spDebitAccount
    @action VARCHAR(100),
    @gymId INT,
    @registrationState INT = 0,
    @identifi VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @action = 'GetListDebitAccount'
        SELECT d.DebitAccountID, d.ClientID AS cli_identifi,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, ''))) AS name,
               ISNULL(a.AccountNumber, '') AS cardNumber, d.PlanID AS pla_codigo, p.pla_descripc AS planName, su.suc_strNombre,
               0 AS retry, CAST(NULL AS DATETIME) AS lastRetry, CAST(NULL AS DATETIME) AS nextPay, '2' AS methodType,
               CAST(a.AccountType AS VARCHAR(10)) AS AccountType, d.Active,
               CASE WHEN d.Active = 1 THEN 'Activo' ELSE 'Inactivo' END AS ActiveState, d.State AS registrationState,
               c.cli_direccio AS clientAddress, c.cli_celular AS phone, d.CreationDate
        FROM dbo.DebitAccount d
        LEFT JOIN dbo.AccountDebitAccount a ON a.AccountDebitAccountID = d.AccountDebitAccountID
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = d.cdgimnasio AND c.cli_identifi = d.ClientID
        LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = d.cdgimnasio AND p.pla_codigo = d.PlanID
        LEFT JOIN dbo.gim_sucursales su ON su.cdgimnasio = d.cdgimnasio AND su.suc_intpkIdentificacion = d.BranchID
        WHERE d.cdgimnasio = @gymId
          AND (@identifi IS NULL OR d.ClientID = @identifi)
          AND (@registrationState <> 1 OR d.Active = 1)
        ORDER BY d.CreationDate DESC;
    ELSE IF @action = 'getAccountDebitAccountPendingByBank'
        SELECT a.AccountDebitAccountID, a.ClientID, a.HolderID, a.HolderName, a.AccountNumber,
               CAST(a.AccountType AS VARCHAR(10)) AS AccountType, CAST(a.holderIdType AS VARCHAR(10)) AS holderIdType,
               ISNULL(b.Code, '') AS BankCode, ISNULL(d.BranchID, 0) AS IdSucursal,
               '' AS noveltyType, '' AS numberRetryCollect, '' AS criterio, '' AS frequency, '' AS daysNumber,
               '' AS partialDebit, '' AS descripcionCuenta
        FROM dbo.AccountDebitAccount a
        LEFT JOIN dbo.Bank b ON b.BankID = a.BankID
        LEFT JOIN dbo.DebitAccount d ON d.AccountDebitAccountID = a.AccountDebitAccountID AND d.cdgimnasio = a.cdgimnasio
        WHERE a.cdgimnasio = @gymId AND a.Active = 1 AND a.State = 'PENDING';
END
GO
