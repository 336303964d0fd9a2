-- dbo.spRptVigencyChanges2: the second reader of the changes of invoice dates (InformeBll.8, Informes/Movement/
-- VigencyChanges2), with the parameters and columns of spRptVigencyChanges, whose rows it returns.
CREATE PROCEDURE dbo.spRptVigencyChanges2
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    EXEC dbo.spRptVigencyChanges @cdgimnasio = @cdgimnasio, @intSucursal = @intSucursal, @strUsuarioInicial = @strUsuarioInicial,
        @strUsuarioFinal = @strUsuarioFinal, @dtmFechaInicial = @dtmFechaInicial, @dtmFechaFinal = @dtmFechaFinal,
        @ddlcomercialEmpleado = @ddlcomercialEmpleado;
END
GO
