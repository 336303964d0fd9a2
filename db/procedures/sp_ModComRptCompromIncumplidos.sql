-- dbo.sp_ModComRptCompromIncumplidos: each employee's commitments of the commercial module (gim_ModComProgramActividad)
-- due between two days: Cumplidas, those closed (estado other than 1, programmed), and Incumplidas, those still
-- programmed when their day has passed. Caller: InformeBll.InformeModComRptCompromIncumplidos
-- (Informes/ModComRptCompromIncumplidos), result class sp_ModComRptCompromIncumplidosResult.
CREATE PROCEDURE dbo.sp_ModComRptCompromIncumplidos
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CAST(SUM(CASE WHEN a.estado = 1 AND a.dtmfechaComprom < GETDATE() THEN 1 ELSE 0 END) AS INT) AS Incumplidas,
           CAST(SUM(CASE WHEN a.estado <> 1 THEN 1 ELSE 0 END) AS INT) AS Cumplidas,
           a.emp_identifi,
           MAX(LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '')))) AS Empleado
    FROM dbo.gim_ModComProgramActividad a
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = a.cdgimnasio AND e.emp_identifi = a.emp_identifi
    WHERE a.cdgimnasio = @cdgimnasio
      AND CAST(a.dtmfechaComprom AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    GROUP BY a.emp_identifi
    ORDER BY Empleado;
END
GO
