-- dbo.spLogTransaction: the logged transaction names of a gym (LogTransactionBll.getTransactions, @process
-- 'getTransaction'; the caller reads the column Transaction): the distinct names of LogTransaction.
CREATE PROCEDURE dbo.spLogTransaction
    @cdgimnasio INT,
    @process VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    IF @process = 'getTransaction'
        SELECT DISTINCT l.[Transaction]
        FROM dbo.LogTransaction l
        WHERE l.cdgimnasio = @cdgimnasio AND l.[Transaction] IS NOT NULL;
END
GO
