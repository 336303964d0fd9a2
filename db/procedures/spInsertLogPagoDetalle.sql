-- dbo.spInsertLogPagoDetalle: one detail line of a payment log (LogPagosBll.InsertLogPagoDetalle): the log id, the
-- date, the state (an INT, kept as its text in LogPagosDetalle.Estado) and the description.
CREATE PROCEDURE dbo.spInsertLogPagoDetalle
    @logId INT,
    @FechaMto DATETIME,
    @estado INT,
    @descripcion VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    INSERT INTO dbo.LogPagosDetalle (LogPagos_LogId, FechaMto, Estado, Descripcion)
    VALUES (@logId, @FechaMto, CAST(@estado AS VARCHAR(50)), @descripcion);
END
GO
