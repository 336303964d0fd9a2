-- dbo.spLastRegistryTraining: records the time a client spent on an exercise of a routine on a training day
-- (RegistroEntrenamientoBll LastRegistryTraining, registryHistoryTraining, LastRegistryTrainingApi; they read "Id" of
-- the first row). Writes a tblRegistroEntrenamiento row of @tiempo for client @clientId, routine @routineId, exercise
-- @exersiceId, day @intDia of the routine, dated @dateTraining (now when NULL), in the routine's week counted from its
-- creation; with @isSum 1 and a record of that exercise and day already on that date, adds @tiempo to it instead.
-- Answers Id, the record's intpkIdRegistroEnt.
CREATE PROCEDURE dbo.spLastRegistryTraining
    @gymId INT,
    @clientId NVARCHAR(50),
    @routineId INT,
    @exersiceId INT,
    @intDia INT,
    @tiempo INT,
    @dateTraining DATETIME = NULL,
    @isSum BIT = 0
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @fecha DATETIME = ISNULL(@dateTraining, GETDATE());
    DECLARE @id INT = NULL;

    IF @isSum = 1
        SELECT TOP 1 @id = T.intpkIdRegistroEnt
        FROM dbo.tblRegistroEntrenamiento T
        WHERE T.cdGimnasio = @gymId AND T.strIdentificacionClienteReg = @clientId AND T.intfkRutina = @routineId
          AND T.intFKEjercicio = @exersiceId AND T.intDia = @intDia AND CAST(T.dtmFecha AS DATE) = CAST(@fecha AS DATE)
        ORDER BY T.intpkIdRegistroEnt DESC;

    IF @id IS NOT NULL
        UPDATE dbo.tblRegistroEntrenamiento SET intTiempo = intTiempo + @tiempo WHERE intpkIdRegistroEnt = @id;
    ELSE
    BEGIN
        DECLARE @semana INT = 1;
        SELECT @semana = DATEDIFF(DAY, ISNULL(R.datFechaCreacion, @fecha), @fecha) / 7 + 1
        FROM dbo.tblRutinasClientes R
        WHERE R.intPKRutina = @routineId;

        INSERT INTO dbo.tblRegistroEntrenamiento (strIdentificacionClienteReg, cdGimnasio, intfkRutina, intFKEjercicio, intNumeroSemana, intDia,
                                                  dtmFecha, intTiempo, intPeso, intDistancia, intRepeticiones)
        VALUES (@clientId, @gymId, @routineId, @exersiceId, @semana, @intDia, @fecha, @tiempo, 0, 0, 0);
        SET @id = SCOPE_IDENTITY();
    END

    SELECT @id AS Id;
END
GO
