-- dbo.spVersionByUser: which user has seen which platform version (dbo.VersionByUser; VersionByUserBll on
-- strConexionSYLATOAdmin, for AppCode/Generic and WebServices/Generic ValidateVersion / SaveRegisterVersionByUser:
-- the novelties of the newest version show once to each user). @action:
--   Insert             records that @userID of @userType saw @versionID on @dateOfView
--   Update             sets the date of that record
--   GetSpecificRecord  that record, if any
-- No SET NOCOUNT ON: Insert and Update test ExecuteNonQuery() > 0.
CREATE PROCEDURE dbo.spVersionByUser
    @action VARCHAR(50),
    @versionID INT,
    @userID VARCHAR(50),
    @userType VARCHAR(100),
    @dateOfView DATETIME = NULL
AS
BEGIN
    IF @action = 'Insert'
        INSERT INTO dbo.VersionByUser (versionId, userId, userType, dateOfView)
        VALUES (@versionID, @userID, @userType, @dateOfView);
    ELSE IF @action = 'Update'
        UPDATE dbo.VersionByUser SET dateOfView = @dateOfView
        WHERE versionId = @versionID AND userId = @userID AND userType = @userType;
    ELSE IF @action = 'GetSpecificRecord'
        SELECT id, versionId, userId, userType, dateOfView
        FROM dbo.VersionByUser
        WHERE versionId = @versionID AND userId = @userID AND userType = @userType;
END
GO
