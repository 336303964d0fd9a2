-- dbo.spSubTotalCobrosFacturasCobro: the additional charges an invoice carries (gim_cobro_factura, each line's value
-- cobro_valor, as the credit notes read it), summed for the SONFSIN accounting file of the interfaces page
-- (InterfacesContablesBll.GetSubTotalCobrosPorFactura subtracts it from the invoice's value to give the plan's line).
-- One row, one column: 0 when the invoice carries none.
CREATE PROCEDURE dbo.spSubTotalCobrosFacturasCobro
    @numero_fact_cobro INT,
    @cobro_fkdia_codigo INT,
    @cobro_sucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CAST(ISNULL(SUM(cobro_valor), 0) AS FLOAT) AS SubTotal
    FROM dbo.gim_cobro_factura
    WHERE cdgimnasio = @cdgimnasio AND numero_fact_cobro = @numero_fact_cobro AND cob_fkdia_codigo = @cobro_fkdia_codigo AND cobro_sucursal = @cobro_sucursal;
END
GO
