-- dbo.spFacturas_ActDebitoAuto: after a courtesy is given (Empleado/Informacion/Cortesias, guardarCortesia), the
-- client's automatic charges wait for the plan's new end: the next payment date of client @client's active card
-- recurring charges (PEL_CobrosRecurrentes) and of its bank debits (PEL_CobroRecuDebito) of gym @cdgimnasio moves to
-- @plusu_fecha_vcto (text yyyy/MM/dd) where it was earlier; a charge already due later keeps its date. @suc is the
-- employee's branch, which the charges (kept by their plan's branch) do not need.
CREATE PROCEDURE dbo.spFacturas_ActDebitoAuto
    @cdgimnasio INT,
    @suc INT,
    @plusu_fecha_vcto VARCHAR(20),
    @client VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @fecha DATETIME = CAST(REPLACE(@plusu_fecha_vcto, '/', '-') AS DATETIME);

    UPDATE dbo.PEL_CobrosRecurrentes SET cr_dtmFechaSiguientePago = @fecha
    WHERE cdgimnasio = @cdgimnasio AND LTRIM(RTRIM(cr_strIdentificacion)) = @client AND cr_bitEstado = 1
      AND cr_dtmFechaSiguientePago < @fecha;

    UPDATE dbo.PEL_CobroRecuDebito SET crd_FechaSiguientePago = @fecha
    WHERE crd_cdgimnasio = @cdgimnasio AND LTRIM(RTRIM(crd_strIdentificacion)) = @client
      AND crd_FechaSiguientePago < @fecha;
END
GO
