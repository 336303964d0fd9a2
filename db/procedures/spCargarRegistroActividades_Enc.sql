-- dbo.spCargarRegistroActividades_Enc: the commercial activities of the log (callers: Empleado/Comercial/Actividades2
-- and Empleado_Comercial_Actividades, selectEncabezadoActividades; of the employee @empleado (cdempleado) when not a
-- manager). One row an activity (gim_ModCom_Enc) with its type, description, date (Fecha dd/MM/yyyy, Hora HH:mm),
-- Tiempo (intDuracion), Alertar (intAlerta), Plantilla (its message template), Responsable, and the count of its rows
-- (gim_ModCom_Det) in each state: Pendientes, Realizadas, Incumplidas, Pospuestas, Anuladas, Vencidas, PorVencer,
-- Fallidas, Procesando.
-- Row states (gim_ModCom_Det.intEstado) as the pages colour them: 1 pending, 2 done, 4 postponed, 7 voided; 3 not
-- fulfilled, 5 failed sending, 6 being processed; overdue and due within two days: pending or postponed rows whose
-- date has passed or falls in the next 48 hours, as the pages mark them.
CREATE PROCEDURE dbo.spCargarRegistroActividades_Enc
    @cdgimnasio INT,
    @empleado INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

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
    GROUP BY E.intID, TA.ModCom_tiac_descripcion, E.strDescripcion, E.dtmFecha, E.intDuracion, E.intAlerta, PM.ModCom_plant_descripcion,
             EM.emp_nombre, EM.emp_primer_apellido
    ORDER BY E.dtmFecha DESC, E.intID DESC;
END
GO
