-- dbo.spRptClientsWithVigentPlan2: the second reader of the clients with a current plan (InformeBll.InformeNotasCreditoYCartera.cs), with the
-- parameters and columns of spRptClientsWithVigentPlan, whose rows it returns.
CREATE PROCEDURE dbo.spRptClientsWithVigentPlan2
    @cdgimnasio INT,
    @intSucursal INT,
    @intEPS INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @bitIncluirFacturas BIT,
    @bitIncluircortesias BIT,
    @company VARCHAR(50) = '0',
    @BitUnificarPlanesVigentesPorCliente BIT = 0,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    EXEC dbo.spRptClientsWithVigentPlan @cdgimnasio = @cdgimnasio, @intSucursal = @intSucursal, @intEPS = @intEPS,
        @dtmFechaInicial = @dtmFechaInicial, @dtmFechaFinal = @dtmFechaFinal, @bitIncluirFacturas = @bitIncluirFacturas,
        @bitIncluircortesias = @bitIncluircortesias, @company = @company,
        @BitUnificarPlanesVigentesPorCliente = @BitUnificarPlanesVigentesPorCliente, @ddlcomercialEmpleado = @ddlcomercialEmpleado;
END
GO
