-- dbo.spRptRptcuadrecaja: the cash box balance of InformeBll.RptRptcuadrecajaMWeb (no page calls it), for the days
-- between two dates (text yyyyMMdd), company @nit, branch @intSucursal and the employee @strUsuarioFinal ('' or '0':
-- all): the result sets of spRptCashBoxBalance.
CREATE PROCEDURE dbo.spRptRptcuadrecaja
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nit VARCHAR(50) = '0',
    @cdgimnasio INT,
    @intSucursal INT = 0,
    @strUsuarioFinal VARCHAR(20) = ''
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @desde VARCHAR(20), @hasta VARCHAR(20);
    IF ISNULL(@strUsuarioFinal, '') IN ('', '0')
        SELECT @desde = '00000000000', @hasta = '99999999999';
    ELSE
        SELECT @desde = @strUsuarioFinal, @hasta = @strUsuarioFinal;

    EXEC dbo.spRptCashBoxBalance @cdgimnasio = @cdgimnasio, @intSucursal = @intSucursal, @strUsuarioInicial = @desde,
        @strUsuarioFinal = @hasta, @dtmFechaInicial = @dtmFechaInicial, @dtmFechaFinal = @dtmFechaFinal, @Company = @nit;
END
GO
