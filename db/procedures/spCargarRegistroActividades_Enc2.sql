-- dbo.spCargarRegistroActividades_Enc2: the commercial activities of the log with its filters (caller:
-- Empleado/Comercial/Actividades2.SelectHeaderActivities2, selectEncabezadoActividades2): the columns of spCargarRegistroActividades_Enc,
-- of the category @cmbCategoria (gim_ModCom_Enc.tipo_categoria), the employee @cmbComercialConActividadesProgramadas
-- (emp_identifi), the activity type @cmbTipoActividad and the dates @filtrofechadesde..@filtrofechahasta (text
-- yyyy/MM/dd as Actividades2 sends it, yyyy-MM-dd or dd/MM/yyyy); an empty, '0', 'TODOS' or 'TODAS' filter takes all. Of
-- the employee @empleado (cdempleado) when not a manager.
-- Row states (gim_ModCom_Det.intEstado) as the pages colour them: 1 pending, 2 done, 4 postponed, 7 voided; 3 not
-- fulfilled, 5 failed sending, 6 being processed; overdue and due within two days: pending or postponed rows whose
-- date has passed or falls in the next 48 hours, as the pages mark them.
CREATE PROCEDURE dbo.spCargarRegistroActividades_Enc2
    @cdgimnasio INT,
    @cmbCategoria VARCHAR(100) = NULL,
    @cmbComercialConActividadesProgramadas VARCHAR(100) = NULL,
    @cmbTipoActividad VARCHAR(100) = NULL,
    @filtrofechadesde VARCHAR(100) = NULL,
    @filtrofechahasta VARCHAR(100) = NULL,
    @empleado INT = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @desde DATETIME = NULL, @hasta DATETIME = NULL;
    IF ISNULL(@filtrofechadesde, '') <> ''
        SET @desde = CASE WHEN CHARINDEX('/', @filtrofechadesde) = 5 THEN CONVERT(DATETIME, @filtrofechadesde, 111) WHEN CHARINDEX('/', @filtrofechadesde) > 0 THEN CONVERT(DATETIME, @filtrofechadesde, 103) ELSE CONVERT(DATETIME, @filtrofechadesde, 120) END;
    IF ISNULL(@filtrofechahasta, '') <> ''
        SET @hasta = CASE WHEN CHARINDEX('/', @filtrofechahasta) = 5 THEN CONVERT(DATETIME, @filtrofechahasta, 111) WHEN CHARINDEX('/', @filtrofechahasta) > 0 THEN CONVERT(DATETIME, @filtrofechahasta, 103) ELSE CONVERT(DATETIME, @filtrofechahasta, 120) END;

    SELECT E.intID, ISNULL(TA.ModCom_tiac_descripcion, '') AS TipoActividad, E.strDescripcion AS Actividad,
           CONVERT(VARCHAR(10), E.dtmFecha, 103) AS Fecha, CONVERT(VARCHAR(5), E.dtmFecha, 108) AS Hora,
           E.intDuracion AS Tiempo, E.intAlerta AS Alertar, ISNULL(PM.ModCom_plant_descripcion, '') AS Plantilla,
           LTRIM(RTRIM(ISNULL(EM.emp_nombre, '') + ' ' + ISNULL(EM.emp_primer_apellido, ''))) AS Responsable,
           SUM(CASE WHEN D.intEstado = 1 THEN 1 ELSE 0 END) AS Pendientes,
           SUM(CASE WHEN D.intEstado = 2 THEN 1 ELSE 0 END) AS Realizadas,
           SUM(CASE WHEN D.intEstado = 3 THEN 1 ELSE 0 END) AS Incumplidas,
           SUM(CASE WHEN D.intEstado = 4 THEN 1 ELSE 0 END) AS Pospuestas,
           SUM(CASE WHEN D.intEstado = 7 THEN 1 ELSE 0 END) AS Anuladas,
           SUM(CASE WHEN D.intEstado IN (1, 4) AND ISNULL(D.dtmFecha, E.dtmFecha) < GETDATE() THEN 1 ELSE 0 END) AS Vencidas,
           SUM(CASE WHEN D.intEstado IN (1, 4) AND ISNULL(D.dtmFecha, E.dtmFecha) >= GETDATE() AND ISNULL(D.dtmFecha, E.dtmFecha) <= DATEADD(day, 2, GETDATE()) THEN 1 ELSE 0 END) AS PorVencer,
           SUM(CASE WHEN D.intEstado = 5 THEN 1 ELSE 0 END) AS Fallidas,
           SUM(CASE WHEN D.intEstado = 6 THEN 1 ELSE 0 END) AS Procesando
    FROM dbo.gim_ModCom_Enc E
    LEFT JOIN dbo.gim_ModCom_Det D ON D.intIDActividad = E.intID
    LEFT JOIN dbo.gim_ModCom_tipoActividades TA ON TA.ModCom_tiac_codigo = E.intIDTipoActividad
    LEFT JOIN dbo.gim_ModCom_plantillasMsg PM ON PM.ModCom_plant_codigo = E.intIDPlantilla
    LEFT JOIN dbo.gim_empleados EM ON EM.cdgimnasio = E.cdgimnasio AND EM.cdempleado = E.intIDResponsable
    WHERE E.cdgimnasio = @cdgimnasio
      AND (@empleado IS NULL OR E.intIDResponsable = @empleado)
      AND (ISNULL(@cmbCategoria, '') IN ('', '0', 'TODOS', 'TODAS') OR CAST(E.tipo_categoria AS VARCHAR(20)) = @cmbCategoria)
      AND (ISNULL(@cmbComercialConActividadesProgramadas, '') IN ('', '0', 'TODOS', 'TODAS') OR EM.emp_identifi = @cmbComercialConActividadesProgramadas)
      AND (ISNULL(@cmbTipoActividad, '') IN ('', '0', 'TODOS', 'TODAS') OR CAST(E.intIDTipoActividad AS VARCHAR(20)) = @cmbTipoActividad)
      AND (@desde IS NULL OR E.dtmFecha >= @desde)
      AND (@hasta IS NULL OR E.dtmFecha < DATEADD(day, 1, @hasta))
    GROUP BY E.intID, TA.ModCom_tiac_descripcion, E.strDescripcion, E.dtmFecha, E.intDuracion, E.intAlerta, PM.ModCom_plant_descripcion,
             EM.emp_nombre, EM.emp_primer_apellido
    ORDER BY E.dtmFecha DESC, E.intID DESC;
END
GO
