-- dbo.tblDetallePlanes: the plan a company holds for an application, with its term. Named and queried
-- by MelleTiaControler.dMelleTia.ModuloMedico (intfkIdAplicacion, intfkIdEmpresa); read by
-- UspTransaccionestblEmpresas (ValidarPlanSYLATO, ListarEmpresasConPlanVigente, modules and payments of
-- a plan: IdDetallePlan_DP, datFechaFin_PD, intCantidadMaximaSucursales_PD) and
-- UspTransaccionestblDetallePlanes (intfkEstado, intConcurrenciaPermitida; state 6 = plan not active).
-- Columns as eDetallePlanes names them. No rows: no gym has a plan, the licence check stays in force.
CREATE TABLE [dbo].[tblDetallePlanes] (
    [intpkIdDetallePlan] INT IDENTITY(1,1) NOT NULL,
    [intfkIdPlan] INT NOT NULL,
    [intfkIdAplicacion] INT NOT NULL,
    [intfkIdEmpresa] INT NOT NULL,
    [intDuracion] INT NULL,
    [intConcurrenciaPermitida] INT NOT NULL,
    [intMaximoUsuariosRegistrados] INT NULL,
    [intCantidadMaximaSucursales] INT NULL,
    [datFechaInicio] DATETIME NOT NULL,
    [datFechaFin] DATETIME NOT NULL,
    [intfkEstado] INT NOT NULL,
    CONSTRAINT [PK_tblDetallePlanes] PRIMARY KEY ([intpkIdDetallePlan])
);
GO
