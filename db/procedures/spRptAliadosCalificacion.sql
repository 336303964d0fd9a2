-- dbo.spRptAliadosCalificacion: the ratings of the gym's allies (AliadosCalificacion of Aliados) made between two days,
-- of kind @type ('', '0' or 'Todos': all) and client @clientId ('' all): first the average rating and the number of
-- ratings of each ally (tipo, nombre, calificacion, cantidadEvaluaciones), then each rating (id of the ally, nombre,
-- tipo, calificacion, nombreCliente, comentarios, fechaCreacion). Caller: InformeBll.GetInformeAliadosCalificacion
-- (Empleado/Aliados/InformeAliadosCalificacion).
CREATE PROCEDURE dbo.spRptAliadosCalificacion
    @gymId INT,
    @type VARCHAR(50) = '',
    @clientId VARCHAR(20) = '',
    @initialDate DATETIME,
    @finalDate DATETIME
AS
BEGIN
    SET NOCOUNT ON;

    SELECT a.Id AS id, a.Nombre AS nombre, ac.Tipo AS tipo, ac.Calificacion AS calificacion, ac.Comentarios AS comentarios,
           ac.FechaCreacion AS fechaCreacion, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombreCliente
    INTO #calificaciones
    FROM dbo.AliadosCalificacion ac
    INNER JOIN dbo.Aliados a ON a.cdgimnasio = ac.cdgimnasio AND a.Id = ac.IdAliado
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = ac.cdgimnasio AND c.cli_identifi = ac.IdentificacionCliente
    WHERE ac.cdgimnasio = @gymId
      AND (ISNULL(@type, '') IN ('', '0', 'Todos') OR ac.Tipo = @type)
      AND (ISNULL(@clientId, '') = '' OR ac.IdentificacionCliente = @clientId)
      AND CAST(ac.FechaCreacion AS DATE) BETWEEN CAST(@initialDate AS DATE) AND CAST(@finalDate AS DATE);

    SELECT tipo, nombre, CAST(AVG(CAST(calificacion AS FLOAT)) AS FLOAT) AS calificacion, COUNT(*) AS cantidadEvaluaciones
    FROM #calificaciones GROUP BY id, tipo, nombre ORDER BY nombre;

    SELECT id, nombre, tipo, calificacion, nombreCliente, comentarios, fechaCreacion
    FROM #calificaciones ORDER BY fechaCreacion;

    DROP TABLE #calificaciones;
END
GO
