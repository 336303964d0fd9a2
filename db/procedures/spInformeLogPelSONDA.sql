-- dbo.spInformeLogPelSONDA: the log of the automated services (tblAlertas_Automatizadas_LogErrores, type 'Error', and
-- tblAlertas_Automatizadas_LogProcesos, type 'Proceso': rows the services outside the site write) between two moments,
-- of gym @cdgimnasio ('' or '0': all), service @servicio (part of its name; '': all) and type @tipo ('' or 'Todos': all).
-- Columns as the administrator's log page reads them (LogPel.ConsultadeLog, Admin/LogPel): Gimnasio, Servicio, Tipo,
-- Fecha, Descripcion.
CREATE PROCEDURE dbo.spInformeLogPelSONDA
    @cdgimnasio VARCHAR(20),
    @fechahoiraini DATETIME,
    @fechahoirafin DATETIME,
    @servicio VARCHAR(200),
    @tipo VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(g.gim_nombre_gimnasio, CAST(x.cdgimnasio AS VARCHAR(20))) AS Gimnasio, x.servicio AS Servicio, x.Tipo,
           x.log_dtmDateLog AS Fecha, x.log_strProcess AS Descripcion
    FROM (
        SELECT e.cdgimnasio, e.servicio, 'Error' AS Tipo, e.log_dtmDateLog, e.log_strProcess
        FROM dbo.tblAlertas_Automatizadas_LogErrores e
        UNION ALL
        SELECT p.cdgimnasio, p.servicio, 'Proceso', p.log_dtmDateLog, p.log_strProcess
        FROM dbo.tblAlertas_Automatizadas_LogProcesos p
    ) x
    LEFT JOIN dbo.gim_gimnasio g ON g.cdgimnasio = x.cdgimnasio
    WHERE x.log_dtmDateLog BETWEEN @fechahoiraini AND @fechahoirafin
      AND (ISNULL(@cdgimnasio, '') IN ('', '0') OR CAST(x.cdgimnasio AS VARCHAR(20)) = @cdgimnasio)
      AND (ISNULL(@servicio, '') = '' OR x.servicio LIKE '%' + @servicio + '%')
      AND (ISNULL(@tipo, '') IN ('', 'Todos') OR x.Tipo = @tipo)
    ORDER BY x.log_dtmDateLog;
END
GO
