-- The banks (Bank), master data that no page of the program writes: the configuration page offers them to the gym
-- for debits to an account (BankDebitAccount), the payment data pages register a client's account in one of them and
-- list the client's accounts joined to their bank. The one bank the code names: BBVA, code "012", the one whose
-- collection the transactions page generates (DetalleTransacciones.CargaMasivaDeCobrosExcel).
INSERT INTO dbo.Bank (Name, Code, Integration, Charge, state) VALUES ('BBVA', '012', 1, 1, 1);
GO
