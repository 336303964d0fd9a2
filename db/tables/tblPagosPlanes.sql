-- dbo.tblPagosPlanes: the payments of a company's plan (tblDetallePlanes) for one branch, each covering
-- a period. UspTransaccionestblEmpresas ValidarPagoPlan (LicenceBLL.GetBranchPermission,
-- UsuariosBll.ConsultadePagoPlanSucursalApi, Empleado/Principal) finds the payment that covers today for
-- @intpkIdEmpresa, @iddetalleplan and @idsucursal (intCodigoSucursal, the branch code). No rows.
CREATE TABLE [dbo].[tblPagosPlanes] (
    [intpkIdPago] INT IDENTITY(1,1) NOT NULL,
    [intfkIdEmpresa] INT NOT NULL,
    [intfkIdDetallePlan] INT NOT NULL,
    [intCodigoSucursal] INT NOT NULL,
    [datFechaPago] DATETIME NOT NULL,
    [datFechaInicio] DATETIME NOT NULL,
    [datFechaFin] DATETIME NOT NULL,
    [decValor] DECIMAL(18,2) NULL,
    [intfkEstado] INT NULL,
    CONSTRAINT [PK_tblPagosPlanes] PRIMARY KEY ([intpkIdPago])
);
GO
