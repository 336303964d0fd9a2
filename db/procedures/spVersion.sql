-- dbo.spVersion: the versions of the platform's applications (VersionBll, strConexionSYLATOAdmin; callers
-- Admin/Version.aspx and Admin/NoveltyByVersion.aspx through Admin_Version / Admin_NoveltyByVersion, and
-- whoever asks VersionBll.GetLastVersion). One procedure, branch by @action:
--   Insert / Update          write dbo.tblVersion (the row count is the caller's result, so NOCOUNT stays off)
--   GetSpecificVersion       one version by @versionID
--   GetVersions, GetAllToTable  every version not deleted
--   GetVersionsToTable       the versions not deleted of @applicationId / @platformId (a filter left out
--                            is no filter)
--   GetLastVersion           the newest active version of @applicationId / @platformId
--   GetSpecificVersionsWithNovelty  the version @versionID joined with its novelties not deleted (dbo.NoveltyByVersion)
--   GetApplications          id + application: the central platform's applications (dbo.tblAplicaciones)
--   GetPlatforms             id + platform: no table of db/tables holds the platforms, so this gives no rows.
-- Result columns as VersionBll.ConvertToEntity reads them: VersionID, Description, State, Del, DateCreation,
-- UserCreation, DateModify, UserModify, applicationId, platformId, application (its name in dbo.tblAplicaciones),
-- platform (no table holds its name: NULL).
CREATE PROCEDURE dbo.spVersion
    @action VARCHAR(50),
    @versionID INT = NULL,
    @description VARCHAR(50) = NULL,
    @state BIT = NULL,
    @del BIT = NULL,
    @dateCreation DATETIME = NULL,
    @userCreation VARCHAR(100) = NULL,
    @dateModify DATETIME = NULL,
    @userModify VARCHAR(100) = NULL,
    @applicationId INT = NULL,
    @platformId INT = NULL
AS
BEGIN
    IF @action = 'Insert'
    BEGIN
        INSERT INTO dbo.tblVersion (strVersion, bitState, bitDelete, creationDate, creationUser, applicationId, platformId)
        VALUES (@description, @state, @del, @dateCreation, @userCreation, @applicationId, @platformId);
        RETURN;
    END

    IF @action = 'Update'
    BEGIN
        UPDATE dbo.tblVersion
        SET strVersion = @description,
            bitState = @state,
            bitDelete = @del,
            modifiedDate = @dateModify,
            modifiedUser = @userModify,
            applicationId = @applicationId,
            platformId = @platformId
        WHERE id = @versionID;
        RETURN;
    END

    SET NOCOUNT ON;

    IF @action = 'GetSpecificVersion'
    BEGIN
        SELECT v.id AS VersionID, v.strVersion AS Description, v.bitState AS State, v.bitDelete AS Del,
               v.creationDate AS DateCreation, v.creationUser AS UserCreation,
               v.modifiedDate AS DateModify, v.modifiedUser AS UserModify,
               v.applicationId, v.platformId,
               (SELECT a.strNombre FROM dbo.tblAplicaciones a WHERE a.intpkIdAplicacion = v.applicationId) AS application,
               CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.tblVersion v
        WHERE v.id = @versionID;
    END
    ELSE IF @action = 'GetVersions' OR @action = 'GetAllToTable'
    BEGIN
        SELECT v.id AS VersionID, v.strVersion AS Description, v.bitState AS State, v.bitDelete AS Del,
               v.creationDate AS DateCreation, v.creationUser AS UserCreation,
               v.modifiedDate AS DateModify, v.modifiedUser AS UserModify,
               v.applicationId, v.platformId,
               (SELECT a.strNombre FROM dbo.tblAplicaciones a WHERE a.intpkIdAplicacion = v.applicationId) AS application,
               CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.tblVersion v
        WHERE v.bitDelete = 0
        ORDER BY v.id DESC;
    END
    ELSE IF @action = 'GetVersionsToTable'
    BEGIN
        SELECT v.id AS VersionID, v.strVersion AS Description, v.bitState AS State, v.bitDelete AS Del,
               v.creationDate AS DateCreation, v.creationUser AS UserCreation,
               v.modifiedDate AS DateModify, v.modifiedUser AS UserModify,
               v.applicationId, v.platformId,
               (SELECT a.strNombre FROM dbo.tblAplicaciones a WHERE a.intpkIdAplicacion = v.applicationId) AS application,
               CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.tblVersion v
        WHERE v.bitDelete = 0
          AND (@applicationId IS NULL OR v.applicationId = @applicationId)
          AND (@platformId IS NULL OR v.platformId = @platformId)
        ORDER BY v.id DESC;
    END
    ELSE IF @action = 'GetLastVersion'
    BEGIN
        SELECT TOP 1 v.id AS VersionID, v.strVersion AS Description, v.bitState AS State, v.bitDelete AS Del,
               v.creationDate AS DateCreation, v.creationUser AS UserCreation,
               v.modifiedDate AS DateModify, v.modifiedUser AS UserModify,
               v.applicationId, v.platformId,
               (SELECT a.strNombre FROM dbo.tblAplicaciones a WHERE a.intpkIdAplicacion = v.applicationId) AS application,
               CAST(NULL AS VARCHAR(100)) AS platform
        FROM dbo.tblVersion v
        WHERE v.bitDelete = 0 AND v.bitState = 1
          AND (@applicationId IS NULL OR v.applicationId = @applicationId)
          AND (@platformId IS NULL OR v.platformId = @platformId)
        ORDER BY v.id DESC;
    END
    ELSE IF @action = 'GetSpecificVersionsWithNovelty'
    BEGIN
        SELECT v.id AS VersionID, v.strVersion AS Description, n.NoveltyByVersionID
        FROM dbo.tblVersion v
        INNER JOIN dbo.NoveltyByVersion n ON n.versionId = v.id
        WHERE v.id = @versionID
          AND n.Del = 0;
    END
    ELSE IF @action = 'GetApplications'
    BEGIN
        SELECT a.intpkIdAplicacion AS id, a.strNombre AS application
        FROM dbo.tblAplicaciones a
        ORDER BY a.strNombre;
    END
    ELSE IF @action = 'GetPlatforms'
    BEGIN
        SELECT CAST(NULL AS INT) AS id, CAST(NULL AS VARCHAR(100)) AS platform WHERE 1 = 0;
    END
END
GO
