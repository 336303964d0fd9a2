-- dbo.sp_TrainingRecord: the days a client trained on a routine in a span (RegistroEntrenamientoBll
-- GetTrainingRecordList, which reads cdGimnasio and dtmFecha and counts the days before a date to number a training
-- day of the week). One row for each day with a training record of client @clientId on routine @routineId of gym
-- @gymId from @firstDayWeek to @dateTraining (either NULL leaves that end open).
CREATE PROCEDURE dbo.sp_TrainingRecord
    @gymId INT,
    @clientId NVARCHAR(50),
    @routineId INT,
    @firstDayWeek DATETIME = NULL,
    @dateTraining DATETIME = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT T.cdGimnasio, CAST(T.dtmFecha AS DATE) AS dtmFecha
    FROM dbo.tblRegistroEntrenamiento T
    WHERE T.cdGimnasio = @gymId AND T.strIdentificacionClienteReg = @clientId AND T.intfkRutina = @routineId
      AND (@firstDayWeek IS NULL OR T.dtmFecha >= CAST(@firstDayWeek AS DATE))
      AND (@dateTraining IS NULL OR T.dtmFecha < DATEADD(DAY, 1, CAST(@dateTraining AS DATE)))
    GROUP BY T.cdGimnasio, CAST(T.dtmFecha AS DATE)
    ORDER BY CAST(T.dtmFecha AS DATE);
END
GO
