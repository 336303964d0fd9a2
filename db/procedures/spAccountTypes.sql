-- dbo.spAccountTypes: the gym's bank account types (AccountTypes; AccountTypesBll, the staff's masters page
-- Empleado/Administracion/Maestros, master "accountTypes"), by @action:
--   GetNextId               the next id of the gym's types (id);
--   Insert                  a type @id with its description, created by @creation_user now;
--   Update                  the description of type @id, modified by @modified_user now;
--   GetAll                  the gym's types (id, account_type_description, ...), by id;
--   GetSpecificAccountType  type @id of the gym.
-- No SET NOCOUNT ON: Insert and Update are tested with ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.spAccountTypes
    @action VARCHAR(50),
    @cdgimnasio INT,
    @id INT = NULL,
    @account_type_description VARCHAR(100) = NULL,
    @creation_user VARCHAR(100) = NULL,
    @modified_user VARCHAR(100) = NULL
AS
BEGIN
    IF @action = 'GetNextId'
        SELECT ISNULL(MAX(id), 0) + 1 AS id FROM dbo.AccountTypes WHERE cdgimnasio = @cdgimnasio;
    ELSE IF @action = 'Insert'
        INSERT INTO dbo.AccountTypes (id, account_type_description, cdgimnasio, creation_date, creation_user)
        VALUES (@id, @account_type_description, @cdgimnasio, GETDATE(), @creation_user);
    ELSE IF @action = 'Update'
        UPDATE dbo.AccountTypes SET account_type_description = @account_type_description, modified_user = @modified_user, modified_date = GETDATE()
        WHERE cdgimnasio = @cdgimnasio AND id = @id;
    ELSE IF @action = 'GetAll'
        SELECT id, account_type_description, cdgimnasio, creation_date, creation_user, modified_date, modified_user
        FROM dbo.AccountTypes WHERE cdgimnasio = @cdgimnasio ORDER BY id;
    ELSE IF @action = 'GetSpecificAccountType'
        SELECT id, account_type_description, cdgimnasio, creation_date, creation_user, modified_date, modified_user
        FROM dbo.AccountTypes WHERE cdgimnasio = @cdgimnasio AND id = @id;
END
GO
