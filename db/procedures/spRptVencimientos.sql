-- dbo.spRptVencimientos: the expirations of the report viewer (InformeBll.InformeVencimientos, vistaFacturaporTurno,
-- tipo 7): the rows of spRptExpiration for the plan range @intPlanInicial..@intPlanFinal, every company and adviser.
CREATE PROCEDURE dbo.spRptVencimientos
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intPlanInicial INT,
    @intPlanFinal INT,
    @intSucursal INT,
    @bitIncluircortesias BIT,
    @bitSolovencidos BIT,
    @VencidosPorCliente BIT,
    @intEPS INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    EXEC dbo.spRptExpiration @cdgimnasio = @cdgimnasio, @intSucursal = @intSucursal, @dtmFechaInicial = @dtmFechaInicial,
        @dtmFechaFinal = @dtmFechaFinal, @planInicial = @intPlanInicial, @planFinal = @intPlanFinal,
        @bitIncluircortesias = @bitIncluircortesias, @bitSolovencidos = @bitSolovencidos,
        @VencidosPorCliente = @VencidosPorCliente, @intEPS = @intEPS;
END
GO
