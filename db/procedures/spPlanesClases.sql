-- dbo.spPlanesClases: the plans of a gym that a branch offers, to tie them to a class (PlanesBll
-- ListaDePlanesByGymBySucursalThree; caller: Empleado/Administracion PlanClase loadGridView). Each row: cdplan,
-- pla_descripc, pla_tipo, pla_vigencia, pla_valor. A plan is offered at a branch by its active row of
-- gim_planes_sucursal (plansuc_intpkPlan is the plan's pla_codigo); deactivated plans are left out.
CREATE PROCEDURE dbo.spPlanesClases
    @sucursal INT,
    @cdGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT P.cdplan, P.pla_descripc, P.pla_tipo, P.pla_vigencia, P.pla_valor
    FROM dbo.gim_planes P
    INNER JOIN dbo.gim_planes_sucursal PS ON PS.plansuc_intpkPlan = P.pla_codigo AND PS.cdgimnasio = P.cdgimnasio
    WHERE P.cdgimnasio = @cdGimnasio
      AND PS.plansuc_intpkSucursal = @sucursal
      AND ISNULL(PS.plansuc_bitActiva, 1) = 1
      AND ISNULL(P.pla_desactivado, 0) = 0
    ORDER BY P.pla_descripc;
END
GO
