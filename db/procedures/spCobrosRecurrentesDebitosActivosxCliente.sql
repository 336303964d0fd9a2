-- dbo.spCobrosRecurrentesDebitosActivosxCliente: the client's active recurring charge (PEL_CobroRecuDebito with
-- crd_activa, as CobroRecuDebitoBll.GetCobroRecuDebitoActivo finds it), for the billing and subscribers pages, which
-- warn before selling another plan to a client with one. They read the first row: CC, Cliente, IDPLAN, PLAN, Tipo,
-- Resultado (the charge's state, and whether a payment is pending) and ProximoCobro (next payment date).
CREATE PROCEDURE dbo.spCobrosRecurrentesDebitosActivosxCliente
    @cdgimnasio INT,
    @CC VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT LTRIM(RTRIM(r.crd_strIdentificacion)) AS CC,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           r.crd_intPlan AS IDPLAN,
           ISNULL(pl.pla_descripc, '') AS [PLAN],
           'COBRO RECURRENTE' AS Tipo,
           CASE WHEN r.crd_cobropendiente = 1 THEN 'PENDIENTE' ELSE 'AL DIA' END AS Resultado,
           r.crd_FechaSiguientePago AS ProximoCobro
    FROM dbo.PEL_CobroRecuDebito r
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = r.crd_cdgimnasio AND c.cli_identifi = r.crd_strIdentificacion
    LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = r.crd_cdgimnasio AND pl.pla_codigo = r.crd_intPlan
    WHERE r.crd_cdgimnasio = @cdgimnasio AND r.crd_strIdentificacion = @CC AND r.crd_activa = 1
    ORDER BY r.crd_intId DESC;
END
GO
