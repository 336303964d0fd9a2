-- dbo.Permission: the central platform's catalogue of special permissions that a profile (tblRoles) may be given
-- (ConsultarPermisosDet of stubs/wsMelleTia; columns as NorriVo.Core.Entidades.Permission names them, read by
-- position by Empleado/Seguridad/Profiles.aspx.cs: 0 id, 1 name, 2 description, 7 category id, 8 type, 9 category
-- name from PermissionCategory). No rows.
CREATE TABLE [dbo].[Permission] (
    [idPermission] INT IDENTITY(1,1) NOT NULL,
    [name] VARCHAR(100) NOT NULL,
    [description] VARCHAR(500) NULL,
    [creationDate] DATETIME NULL,
    [modificationDate] DATETIME NULL,
    [creationUser] VARCHAR(50) NULL,
    [modificationUser] VARCHAR(50) NULL,
    [idPermissionCategory] INT NULL,
    [typePermission] VARCHAR(50) NULL,
    CONSTRAINT [PK_Permission] PRIMARY KEY ([idPermission])
);
GO
