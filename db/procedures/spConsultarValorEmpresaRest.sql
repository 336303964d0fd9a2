-- dbo.spConsultarValorEmpresaRest: the price of a plan at a branch for a client company's agreement (PlanesBll.
-- ListaPlanesEmpresaValorSubgrupoRest; the caller reads pla_cantidad, iva, valorplan, valorinscripcion of the first row):
-- the plan's branch values (as dbo.spConsultarValorPlanRest gives them) when the company (@nit, its NIT or real NIT)
-- has the plan in its agreement (gim_empresasclientes_DetallePlanes). No row otherwise.
CREATE PROCEDURE dbo.spConsultarValorEmpresaRest
    @sucursal INT,
    @plan INT,
    @cdGimnasio INT,
    @nit VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT p.pla_cantidad, p.pla_por_iva AS iva,
           COALESCE(ps.plansuc_floValor, p.pla_valor, 0) AS valorplan,
           COALESCE((SELECT TOP 1 COALESCE(isu.plansuc_floValor, i.pla_valor)
                     FROM dbo.gim_planes i
                     LEFT JOIN dbo.gim_planes_sucursal isu ON isu.cdgimnasio = i.cdgimnasio AND isu.plansuc_intpkPlan = i.pla_codigo
                                                          AND isu.plansuc_intpkSucursal = @sucursal
                     WHERE i.cdgimnasio = p.cdgimnasio AND i.pla_codigo = p.pla_planinscripcion AND p.pla_planinscripcion <> 0), 0) AS valorinscripcion,
           p.pla_descripc AS nombre, p.pla_codigo AS codigo
    FROM dbo.gim_planes p
    JOIN dbo.gim_planes_sucursal ps ON ps.cdgimnasio = p.cdgimnasio AND ps.plansuc_intpkPlan = p.pla_codigo
                                   AND ps.plansuc_intpkSucursal = @sucursal
    WHERE p.cdgimnasio = @cdGimnasio AND p.pla_codigo = @plan
      AND EXISTS (SELECT 1 FROM dbo.gim_empresasclientes_DetallePlanes dp
                  JOIN dbo.gim_empresasclientes e ON e.cdgimnasio = dp.cdgimnasio
                                                 AND (e.emprcli_strNit = dp.emprcliDP_FKstrNit OR e.RealNIT = dp.emprcliDP_FKstrNit)
                  WHERE dp.cdgimnasio = @cdGimnasio AND dp.emprcliDP_FKpla_codigo = @plan
                    AND (e.emprcli_strNit = @nit OR e.RealNIT = @nit));
END
GO
