-- dbo.PermissionCategory: the categories of the central platform's permissions (Permission.idPermissionCategory;
-- its name is column 9 of ConsultarPermisosDet). No rows.
CREATE TABLE [dbo].[PermissionCategory] (
    [idPermissionCategory] INT IDENTITY(1,1) NOT NULL,
    [name] VARCHAR(100) NOT NULL,
    CONSTRAINT [PK_PermissionCategory] PRIMARY KEY ([idPermissionCategory])
);
GO
