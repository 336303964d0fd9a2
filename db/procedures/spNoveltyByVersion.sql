-- dbo.spNoveltyByVersion: the novelties (release notes) of each version (NoveltyByVersionBll,
-- strConexionSYLATOAdmin; caller Admin/NoveltyByVersion.aspx through Admin_NoveltyByVersion). Branch by @action:
--   Insert / Update         write dbo.NoveltyByVersion (the row count is the caller's result, so NOCOUNT stays off)
--   GetNovelties            every novelty not deleted
--   GetSpecificNovelty      one novelty by @noveltyByVersionID
--   GetNoveltiesByVersion   the novelties not deleted of @versionID and type @noveltyType (the order check)
-- Result columns as NoveltyByVersionBll.ConvertToEntity reads them; Version, applicationId and platformId come
-- from the novelty's dbo.tblVersion row (0 where the version has none, as the reader converts them to int);
-- application and platform names have no table in db/tables and come back NULL.
CREATE PROCEDURE dbo.spNoveltyByVersion
    @action VARCHAR(50),
    @noveltyByVersionID INT = NULL,
    @versionID INT = NULL,
    @noveltyType VARCHAR(100) = NULL,
    @tittle VARCHAR(500) = NULL,
    @description VARCHAR(MAX) = NULL,
    @state BIT = NULL,
    @del BIT = NULL,
    @order INT = NULL,
    @dateCreation DATETIME = NULL,
    @userCreation VARCHAR(100) = NULL,
    @dateModify DATETIME = NULL,
    @userModify VARCHAR(100) = NULL
AS
BEGIN
    IF @action = 'Insert'
    BEGIN
        INSERT INTO dbo.NoveltyByVersion (versionId, NoveltyType, Tittle, Description, State, Del, [Order], DateCreation, UserCreation)
        VALUES (@versionID, @noveltyType, @tittle, @description, @state, @del, @order, @dateCreation, @userCreation);
        RETURN;
    END

    IF @action = 'Update'
    BEGIN
        UPDATE dbo.NoveltyByVersion
        SET versionId = @versionID,
            NoveltyType = @noveltyType,
            Tittle = @tittle,
            Description = @description,
            State = @state,
            Del = @del,
            [Order] = @order,
            DateModify = @dateModify,
            UserModify = @userModify
        WHERE NoveltyByVersionID = @noveltyByVersionID;
        RETURN;
    END

    SET NOCOUNT ON;

    IF @action = 'GetNovelties'
    BEGIN
        SELECT n.NoveltyByVersionID, n.versionId AS VersionID, v.strVersion AS Version, n.NoveltyType, n.Tittle,
               n.Description AS description, n.State, n.Del, n.[Order] AS [Order], n.DateCreation, n.UserCreation,
               n.DateModify, n.UserModify,
               ISNULL(v.applicationId, 0) AS applicationId, ISNULL(v.platformId, 0) AS platformId,
               CAST(NULL AS VARCHAR(100)) AS application, CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.NoveltyByVersion n
        LEFT JOIN dbo.tblVersion v ON v.id = n.versionId
        WHERE n.Del = 0
        ORDER BY n.versionId DESC, n.[Order];
    END
    ELSE IF @action = 'GetSpecificNovelty'
    BEGIN
        SELECT n.NoveltyByVersionID, n.versionId AS VersionID, v.strVersion AS Version, n.NoveltyType, n.Tittle,
               n.Description AS description, n.State, n.Del, n.[Order] AS [Order], n.DateCreation, n.UserCreation,
               n.DateModify, n.UserModify,
               ISNULL(v.applicationId, 0) AS applicationId, ISNULL(v.platformId, 0) AS platformId,
               CAST(NULL AS VARCHAR(100)) AS application, CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.NoveltyByVersion n
        LEFT JOIN dbo.tblVersion v ON v.id = n.versionId
        WHERE n.NoveltyByVersionID = @noveltyByVersionID;
    END
    ELSE IF @action = 'GetNoveltiesByVersion'
    BEGIN
        SELECT n.NoveltyByVersionID, n.versionId AS VersionID, v.strVersion AS Version, n.NoveltyType, n.Tittle,
               n.Description AS description, n.State, n.Del, n.[Order] AS [Order], n.DateCreation, n.UserCreation,
               n.DateModify, n.UserModify,
               ISNULL(v.applicationId, 0) AS applicationId, ISNULL(v.platformId, 0) AS platformId,
               CAST(NULL AS VARCHAR(100)) AS application, CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.NoveltyByVersion n
        LEFT JOIN dbo.tblVersion v ON v.id = n.versionId
        WHERE n.versionId = @versionID
          AND n.NoveltyType = @noveltyType
          AND n.Del = 0
        ORDER BY n.[Order];
    END
END
GO
