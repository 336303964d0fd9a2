-- dbo.spGetEntriesByClient: the drill-down of the entries-by-date report, a client's entries of one day
-- (EntradasUsuarioBll.GetEntriesByClient; caller: Informes/Movement/EntriesByDate, GetEntriesByClient). The rows of
-- gim_entradas_usuarios of the gym, the branch (@branchId 0: all), the client and the day of @dateEntry, of the
-- invoice @invoiceId (enusu_referenciacodigo; 0: all): enusu_hora_entrada, enusu_hora_salida, enusu_referenciacodigo
-- and Permanencia, the time between entry and exit as HH:mm (empty without an exit); the page adds the hours up.
CREATE PROCEDURE dbo.spGetEntriesByClient
    @gymId INT,
    @branchId INT,
    @clientId VARCHAR(100),
    @dateEntry DATETIME,
    @invoiceId INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT E.enusu_hora_entrada, E.enusu_hora_salida, E.enusu_referenciacodigo,
           CASE WHEN E.enusu_hora_salida IS NULL OR E.enusu_hora_entrada IS NULL THEN ''
                ELSE RIGHT('0' + CAST(DATEDIFF(minute, E.enusu_hora_entrada, E.enusu_hora_salida) / 60 AS VARCHAR(10)), 2) + ':'
                   + RIGHT('0' + CAST(DATEDIFF(minute, E.enusu_hora_entrada, E.enusu_hora_salida) % 60 AS VARCHAR(2)), 2) END AS Permanencia
    FROM dbo.gim_entradas_usuarios E
    WHERE E.cdgimnasio = @gymId
      AND (ISNULL(@branchId, 0) = 0 OR E.enusu_sucursal = @branchId)
      AND E.enusu_identifi = @clientId
      AND CAST(E.enusu_fecha_entrada AS DATE) = CAST(@dateEntry AS DATE)
      AND (ISNULL(@invoiceId, 0) = 0 OR E.enusu_referenciacodigo = CAST(@invoiceId AS VARCHAR(20)))
    ORDER BY E.enusu_hora_entrada;
END
GO
