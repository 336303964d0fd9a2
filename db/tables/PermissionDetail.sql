-- dbo.PermissionDetail: the special permissions given to a profile (idRoll = tblRoles.intpkIdRol), with a value
-- where the permission takes one (valuePermission, e.g. a discount limit). Columns in the order of the site's
-- PermissionDetail contract, which the pages read by position from ConsultarPermisos of stubs/wsMelleTia
-- (ListarPorIdentification: the profile of the company's user with that identification; ListarPorRollId). No rows.
CREATE TABLE [dbo].[PermissionDetail] (
    [idPermissionDetail] INT IDENTITY(1,1) NOT NULL,
    [idRoll] INT NOT NULL,
    [idPermission] INT NOT NULL,
    [activo] BIT NOT NULL,
    [creationDate] DATETIME NULL,
    [creationUser] VARCHAR(50) NULL,
    [modificationDate] DATETIME NULL,
    [modificationUser] VARCHAR(50) NULL,
    [valuePermission] VARCHAR(100) NULL,
    CONSTRAINT [PK_PermissionDetail] PRIMARY KEY ([idPermissionDetail])
);
GO
