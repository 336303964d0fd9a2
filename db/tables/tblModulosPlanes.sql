-- dbo.tblModulosPlanes: the modules a plan of tblPlanes includes (read by UspTransaccionestblEmpresas
-- for ValidarModulosEstaticos and ListarModuloMonitorPorPlan through the company's tblDetallePlanes row).
-- No rows.
CREATE TABLE [dbo].[tblModulosPlanes] (
    [intpkIdModuloPlan] INT IDENTITY(1,1) NOT NULL,
    [intfkIdPlan] INT NOT NULL,
    [intfkIdModulo] INT NOT NULL,
    CONSTRAINT [PK_tblModulosPlanes] PRIMARY KEY ([intpkIdModuloPlan])
);
GO
