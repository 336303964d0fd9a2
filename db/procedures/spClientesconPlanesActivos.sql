-- dbo.spClientesconPlanesActivos: the clients of a branch with a plan in force today (an invoice of the branch, not
-- annulled, started and not expired), one row each. Sign-in (RegistrarSesion), Licencia and the module master page
-- count the rows against the licence's active-client limit of the branch; none reads a column.
CREATE PROCEDURE dbo.spClientesconPlanesActivos
    @cdgimnasio INT,
    @intsucursal INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT DISTINCT p.plusu_identifi_cliente AS identificacion
    FROM dbo.gim_planes_usuario p
    WHERE p.cdgimnasio = @cdgimnasio
      AND p.plusu_sucursal = @intsucursal
      AND ISNULL(p.plusu_est_anulada, 0) = 0
      AND p.plusu_fecha_inicio <= GETDATE()
      AND p.plusu_fecha_vcto >= CAST(GETDATE() AS DATE);
END
GO
