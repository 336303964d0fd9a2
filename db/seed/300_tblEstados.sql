-- The states of the central platform's roles and company users, as the code names them: a new role is saved
-- active (Empleado_Administracion_Roles.aspx.cs selects 13) and 14 is the state that takes a role out of use (the
-- page checks the role's companies before it); a gym employee's user is registered active, 17
-- (UsuarioInsert.aspx.cs), and 18 is a user not active (UspTransaccionestblUsuariosClientes, Empleado/Default).
-- No page of the site creates states.
INSERT INTO dbo.tblEstados (intpkIdEstado, strNombreTabla, strEstado) VALUES (13, 'tblRoles', 'Activo');
INSERT INTO dbo.tblEstados (intpkIdEstado, strNombreTabla, strEstado) VALUES (14, 'tblRoles', 'Inactivo');
INSERT INTO dbo.tblEstados (intpkIdEstado, strNombreTabla, strEstado) VALUES (17, 'tblUsuariosClientes', 'Activo');
INSERT INTO dbo.tblEstados (intpkIdEstado, strNombreTabla, strEstado) VALUES (18, 'tblUsuariosClientes', 'Inactivo');
GO
