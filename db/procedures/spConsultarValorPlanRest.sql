-- dbo.spConsultarValorPlanRest: the price of the gym's plans at a branch, for the online shop and sign-up
-- (Autoregistro/Autoregistro_Shop, Autoregistro/Cliente_WompiRecurrente, PlanesBll.listaPlanesValorRest and
-- listaPlanesValorRest1). Two call shapes:
--   @plan given: that plan at the branch (one row; the callers split Beneficios at '|').
--   @plan not sent (@bitVentaOnline, @bitVentaNuevos): every active plan of the branch (plansuc_bitActiva) sold online (plansuc_ventaonline) and,
--     with @bitVentaNuevos, to new clients (plansuc_ventanuevosclientes); the caller splits Beneficios at ','.
-- Columns: pla_cantidad, iva (pla_por_iva), valorplan (the branch's price, else the plan's), valorinscripcion (the price of
-- the plan's sign-up plan pla_planinscripcion at the branch, else its own, 0 without one), nombre, codigo, Beneficios
-- (the descriptions of the plan's active benefits, BeneficioPlan / Beneficios, in their order).
CREATE PROCEDURE dbo.spConsultarValorPlanRest
    @sucursal INT,
    @cdGimnasio INT,
    @plan INT = NULL,
    @bitVentaOnline BIT = NULL,
    @bitVentaNuevos BIT = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @separador VARCHAR(1);
    SET @separador = CASE WHEN @plan IS NULL THEN ',' ELSE '|' END;

    SELECT p.pla_cantidad, p.pla_por_iva AS iva,
           COALESCE(ps.plansuc_floValor, p.pla_valor, 0) AS valorplan,
           COALESCE((SELECT TOP 1 COALESCE(isu.plansuc_floValor, i.pla_valor)
                     FROM dbo.gim_planes i
                     LEFT JOIN dbo.gim_planes_sucursal isu ON isu.cdgimnasio = i.cdgimnasio AND isu.plansuc_intpkPlan = i.pla_codigo
                                                          AND isu.plansuc_intpkSucursal = @sucursal
                     WHERE i.cdgimnasio = p.cdgimnasio AND i.pla_codigo = p.pla_planinscripcion AND p.pla_planinscripcion <> 0), 0) AS valorinscripcion,
           p.pla_descripc AS nombre, p.pla_codigo AS codigo,
           STUFF((SELECT @separador + b.Descripcion
                  FROM dbo.BeneficioPlan bp
                  JOIN dbo.Beneficios b ON b.Id = bp.IdBeneficio
                  WHERE bp.cdgimnasio = p.cdgimnasio AND bp.IdPlan = p.pla_codigo AND b.cdgimnasio = p.cdgimnasio
                    AND b.estado = 1 AND b.aplicaPlan = 1
                  ORDER BY bp.OrdenBeneficio, bp.IdBenePlan
                  FOR XML PATH('')), 1, 1, '') AS Beneficios
    FROM dbo.gim_planes p
    JOIN dbo.gim_planes_sucursal ps ON ps.cdgimnasio = p.cdgimnasio AND ps.plansuc_intpkPlan = p.pla_codigo
                                   AND ps.plansuc_intpkSucursal = @sucursal
    WHERE p.cdgimnasio = @cdGimnasio
      AND ((@plan IS NOT NULL AND p.pla_codigo = @plan)
        OR (@plan IS NULL AND COALESCE(p.pla_desactivado, 0) = 0 AND COALESCE(ps.plansuc_bitActiva, 0) = 1
            AND (@bitVentaOnline IS NULL OR @bitVentaOnline = 0 OR ps.plansuc_ventaonline = 1)
            AND (@bitVentaNuevos IS NULL OR @bitVentaNuevos = 0 OR ps.plansuc_ventanuevosclientes = 1)))
    ORDER BY p.pla_codigo;
END
GO
