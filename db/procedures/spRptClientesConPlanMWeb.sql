-- dbo.spRptClientesConPlanMWeb: the clients with a plan current between two days (text yyyyMMdd) of
-- Empleado/Informes/Reporteplanvigente (InformeBll.RptClienteConplanVigenteMWeb): the rows of
-- spRptClientsWithVigentPlan for company @nitempresa, EPS @intEPS and branch @intsucursal.
CREATE PROCEDURE dbo.spRptClientesConPlanMWeb
    @dtmFechaInicial DATETIME,
    @cdgimnasio INT,
    @dtmFechaFinal DATETIME,
    @nitempresa VARCHAR(50) = '0',
    @bitIncluirFacturas BIT = 1,
    @bitIncluircortesias BIT = 0,
    @intEPS INT = 0,
    @intsucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    EXEC dbo.spRptClientsWithVigentPlan @cdgimnasio = @cdgimnasio, @intSucursal = @intsucursal, @intEPS = @intEPS,
        @dtmFechaInicial = @dtmFechaInicial, @dtmFechaFinal = @dtmFechaFinal, @bitIncluirFacturas = @bitIncluirFacturas,
        @bitIncluircortesias = @bitIncluircortesias, @company = @nitempresa;
END
GO
