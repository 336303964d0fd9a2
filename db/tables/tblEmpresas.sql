-- dbo.tblEmpresas: the companies of the central platform (MelleTia/PAW). gim_gimnasio.IdMelleTia holds
-- a company's intpkIdEmpresa. Read and written by UspTransaccionestblEmpresas (LicenceBLL,
-- MelleTiaControler.dEmpresas/dMelleTia); columns as eEmpresas and the procedure's parameters name them.
-- No rows: no company, so no plan (LicenceBLL finds no current plan).
CREATE TABLE [dbo].[tblEmpresas] (
    [intpkIdEmpresa] INT IDENTITY(1,1) NOT NULL,
    [intfkIdTipoEmpresa] INT NULL,
    [strNombre] NVARCHAR(200) NOT NULL,
    [strNit] NVARCHAR(50) NULL,
    [strTelefono] NVARCHAR(50) NULL,
    [strDireccion] NVARCHAR(250) NULL,
    [strPaginaWeb] NVARCHAR(250) NULL,
    [bitActualizacionDatos] BIT NULL,
    [bitClasesReservas] BIT NULL,
    [bitInformesGerenciales] BIT NULL,
    [bitCompras] BIT NULL,
    [strDescripcion] VARCHAR(500) NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblEmpresas] PRIMARY KEY ([intpkIdEmpresa])
);
GO
