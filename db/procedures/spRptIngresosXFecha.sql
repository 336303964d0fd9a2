-- dbo.spRptIngresosXFecha: the entries of the report viewer (InformeBll.InformeIngresosPorFechas, vistaFacturaporTurno,
-- tipo 11): the rows of spRptEntriesByDate for the people from @strUsuarioInicial to @strUsuarioFinal (sent as numbers)
-- and the plan range @intPlanInicial..@intPlanFinal, with the same switches.
CREATE PROCEDURE dbo.spRptIngresosXFecha
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @strUsuarioInicial BIGINT,
    @strUsuarioFinal BIGINT,
    @intPlanInicial INT,
    @intPlanFinal INT,
    @dtmHoraInicial SMALLDATETIME,
    @dtmHoraFinal SMALLDATETIME,
    @bitCodPlan BIT = 0,
    @bitAgrupar BIT = 0,
    @bitInclEmp BIT = 0,
    @bitSoloConv BIT = 0,
    @blnbitSoloEmp BIT = 0,
    @intCodGrupo INT = 0,
    @intSucursal INT = 0,
    @bitAgruparTotal BIT = 0,
    @intEPS INT = 0,
    @bitxsemana BIT = 0,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @desde VARCHAR(20), @hasta VARCHAR(20);
    SELECT @desde = CAST(@strUsuarioInicial AS VARCHAR(20)), @hasta = CAST(@strUsuarioFinal AS VARCHAR(20));
    IF @strUsuarioInicial = 0 AND @strUsuarioFinal = 0 SET @hasta = '999999999999';

    EXEC dbo.spRptEntriesByDate @cdgimnasio = @cdgimnasio, @intSucursal = @intSucursal, @dtmFechaInicial = @dtmFechaInicial,
        @dtmFechaFinal = @dtmFechaFinal, @strUsuarioInicial = @desde, @strUsuarioFinal = @hasta, @dtmHoraInicial = @dtmHoraInicial,
        @dtmHoraFinal = @dtmHoraFinal, @bitCodPlan = @bitCodPlan, @bitAgrupar = @bitAgrupar, @bitInclEmp = @bitInclEmp,
        @bitSoloConv = @bitSoloConv, @blnbitSoloEmp = @blnbitSoloEmp, @intCodGrupo = @intCodGrupo, @bitAgruparTotal = @bitAgruparTotal,
        @intEPS = @intEPS, @bitxsemana = @bitxsemana, @intPlanInicial = @intPlanInicial, @intPlanFinal = @intPlanFinal;
END
GO
