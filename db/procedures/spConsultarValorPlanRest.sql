-- dbo.spConsultarValorPlanRest: the value of the gym's plans in a branch, for online sales (PlanesBll.consultarValorPlanRest
-- and listaPlanesValorRest1, Autoregistro/Cliente_WompiRecurrente; LINQ result spConsultarValorPlanRestResult):
--   @sucursal, @cdGimnasio, and @plan (one plan) or @bitVentaOnline / @bitVentaNuevos (the branch's plans sold online /
--   to new members, when given).
-- Columns: codigo, nombre, pla_cantidad, iva (pla_por_iva), valorplan (the branch's value of the plan), valorinscripcion
-- (the branch's value of the plan's sign-up plan, pla_planinscripcion; 0 without one), Beneficios (the plan's benefit
-- descriptions in their order, joined by '|').
CREATE PROCEDURE dbo.spConsultarValorPlanRest
    @sucursal INT,
    @cdGimnasio INT,
    @plan INT = NULL,
    @bitVentaOnline BIT = NULL,
    @bitVentaNuevos BIT = NULL
AS
BEGIN
    SELECT p.pla_codigo AS codigo, p.pla_descripc AS nombre, p.pla_cantidad, p.pla_por_iva AS iva,
           ps.plansuc_floValor AS valorplan,
           COALESCE((SELECT i.plansuc_floValor FROM dbo.gim_planes_sucursal i
                     WHERE i.cdgimnasio = p.cdgimnasio AND i.plansuc_intpkSucursal = ps.plansuc_intpkSucursal
                       AND i.plansuc_intpkPlan = p.pla_planinscripcion), 0) AS valorinscripcion,
           COALESCE((SELECT STRING_AGG(b.Descripcion, '|') FROM dbo.BeneficioPlan bp
                     INNER JOIN dbo.Beneficios b ON b.Id = bp.IdBeneficio
                     WHERE bp.cdgimnasio = p.cdgimnasio AND bp.IdPlan = p.pla_codigo), '') AS Beneficios
    FROM dbo.gim_planes p
    INNER JOIN dbo.gim_planes_sucursal ps ON ps.cdgimnasio = p.cdgimnasio AND ps.plansuc_intpkPlan = p.pla_codigo
    WHERE p.cdgimnasio = @cdGimnasio AND ps.plansuc_intpkSucursal = @sucursal
      AND (@plan IS NULL OR p.pla_codigo = @plan)
      AND (@bitVentaOnline IS NULL OR @bitVentaOnline = 0 OR ps.plansuc_ventaonline = 1)
      AND (@bitVentaNuevos IS NULL OR @bitVentaNuevos = 0 OR ps.plansuc_ventanuevosclientes = 1)
      AND COALESCE(p.pla_desactivado, 0) = 0 AND COALESCE(ps.plansuc_bitActiva, 0) = 1
    ORDER BY p.pla_codigo;
END
GO
