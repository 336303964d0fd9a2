-- dbo.tblModulos: the modules of an application on the central platform. LicenceBLL reads intpkIdModulo
-- and strNombre of a plan's modules from UspTransaccionestblEmpresas: the static modules
-- (ValidarModulosEstaticos, bitEstatico) and the monitor module (ListarModuloMonitorPorPlan, bitMonitor).
-- No rows.
CREATE TABLE [dbo].[tblModulos] (
    [intpkIdModulo] INT IDENTITY(1,1) NOT NULL,
    [intfkIdAplicacion] INT NULL,
    [strNombre] NVARCHAR(200) NOT NULL,
    [bitEstatico] BIT NOT NULL,
    [bitMonitor] BIT NOT NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblModulos] PRIMARY KEY ([intpkIdModulo])
);
GO
