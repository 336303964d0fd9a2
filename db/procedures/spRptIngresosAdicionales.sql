-- dbo.spRptIngresosAdicionales: the additional entries (gim_entradas_adicionales) of the days between two dates and the
-- hours of day from @dtmHoraInicial to @dtmHoraFinal (when the second is later), of one branch or all (0), for the
-- report viewer (InformeBll.InformeIngresosAdicionales, vistaFacturaporTurno, tipo 13, through
-- spRptIngresosAdicionalesResult, which maps no column).
CREATE PROCEDURE dbo.spRptIngresosAdicionales
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @dtmHoraInicial SMALLDATETIME,
    @dtmHoraFinal SMALLDATETIME,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT a.adi_numero, a.adi_descripcion, a.adi_fecha, a.adi_hora, s.suc_strNombre
    FROM dbo.gim_entradas_adicionales a
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = a.cdgimnasio AND s.suc_intpkIdentificacion = a.adi_sucursal
    WHERE a.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR a.adi_sucursal = @intSucursal)
      AND CAST(a.adi_fecha AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (CAST(@dtmHoraFinal AS TIME) <= CAST(@dtmHoraInicial AS TIME)
           OR CAST(a.adi_hora AS TIME) BETWEEN CAST(@dtmHoraInicial AS TIME) AND CAST(@dtmHoraFinal AS TIME))
    ORDER BY a.adi_fecha, a.adi_hora;
END
GO
