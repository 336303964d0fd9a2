-- dbo.tblMenus: the menus of a company's areas on the central platform, as its administrator sets them: the staff
-- area's (bitClientes 0, ConsultarMenusEmpleados) and the member area's (bitClientes 1, ConsultarMenusClientes) of
-- the central platform's stand-in (stubs/wsMelleTia). intfkIdPadre 0 = a top menu; a menu with a form
-- (tblFormularios) links to its page; bitSeleccion = the menu is switched on. The master pages read them as
-- intpkIdModulo, intfkIdPadre, NombreMenu, NombreFormulario, Seleccion, ClaseCss.
CREATE TABLE [dbo].[tblMenus] (
    [intpkIdMenu] INT IDENTITY(1,1) NOT NULL,
    [intfkIdEmpresa] INT NOT NULL,
    [intfkIdAplicacion] INT NOT NULL,
    [intfkIdPadre] INT NOT NULL,
    [strNombre] VARCHAR(100) NOT NULL,
    [intfkIdFormulario] INT NULL,
    [strClaseCss] VARCHAR(100) NULL,
    [bitSeleccion] BIT NOT NULL,
    [bitClientes] BIT NOT NULL,
    [intOrden] INT NULL,
    CONSTRAINT [PK_tblMenus] PRIMARY KEY ([intpkIdMenu])
);
GO
