-- dbo.spRptNueRenCont: new, renewed and continuous clients for the report viewer (InformeBll.InformeNuevosRenovados
-- Continuos, vistaFacturaporTurno, tipo 10): the rows of spRptRenewedContinuousNewPlans for the plan range
-- @intPlanInicial..@intPlanFinal and branch @intSucursal. @bitEvalVigencia, @bitEvalFCompra and @swtelemercadeo are
-- taken as sent (the purchase day is what is evaluated).
CREATE PROCEDURE dbo.spRptNueRenCont
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intPlanInicial INT,
    @intPlanFinal INT,
    @bitEvalVigencia BIT = 0,
    @bitEvalFCompra BIT = 1,
    @intSucursal INT,
    @swtelemercadeo BIT = 0,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    EXEC dbo.spRptRenewedContinuousNewPlans @cdgimnasio = @cdgimnasio, @intSucursal = @intSucursal, @dtmFechaInicial = @dtmFechaInicial,
        @dtmFechaFinal = @dtmFechaFinal, @planInicial = @intPlanInicial, @planFinal = @intPlanFinal;
END
GO
