-- dbo.sp_Gym_Account_Types: the account types a gym offers for debit to an account (Gym_Account_TypesBll, from the staff's
-- configuration page and the gym configuration that the shop reads), @action:
--   GetSelectedAccountTypesByGym @gymId: id, account_type_description and isCheck (1 when the gym offers it) of each type
--     of the common list (AccountTypes rows of cdgimnasio 0).
--   Insert @gymId, @account_type_id, @creation_user: the gym offers that type (its AccountTypes row).
--   Delete @gymId: the gym offers none.
-- No SET NOCOUNT ON: Insert and Delete are tested with ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.sp_Gym_Account_Types
    @action VARCHAR(50),
    @gymId INT = NULL,
    @account_type_id INT = NULL,
    @creation_user VARCHAR(100) = NULL
AS
BEGIN
    IF @action = 'GetSelectedAccountTypesByGym'
    BEGIN
        SELECT t.id, t.account_type_description,
               CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.AccountTypes g WHERE g.cdgimnasio = @gymId AND g.id = t.id) THEN 1 ELSE 0 END AS BIT) AS isCheck
        FROM dbo.AccountTypes t
        WHERE t.cdgimnasio = 0
        ORDER BY t.id;
    END
    ELSE IF @action = 'Insert'
    BEGIN
        INSERT INTO dbo.AccountTypes (id, account_type_description, cdgimnasio, creation_date, creation_user)
        SELECT t.id, t.account_type_description, @gymId, GETDATE(), @creation_user
        FROM dbo.AccountTypes t
        WHERE t.cdgimnasio = 0 AND t.id = @account_type_id;
    END
    ELSE IF @action = 'Delete'
    BEGIN
        DELETE FROM dbo.AccountTypes WHERE cdgimnasio = @gymId;
    END
END
GO
