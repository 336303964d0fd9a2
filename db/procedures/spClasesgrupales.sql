-- dbo.spClasesgrupales: the group classes of a gym for the class list (ClasesBll.llenarTablaClases; caller:
-- Empleado/Administracion Clases.CargarTabla, web method cargarInforme). Each row: cdclase, cdgimnasio,
-- cdsucursal, nombre, cupo_maximo, reservas (the bookings of the class, as ClasesBll.llenarGridClases counts them),
-- tiempo_maximo_reserva, horas_anticipa_reserva, horas_anticipa_reserva_Finaliza, min_puntos, estado ("Activo" for
-- estado 1, "Inactiva" otherwise, as llenarGridClases shows it). @idsucursal 0 (the list's "SELECCIONE") gives every
-- branch; a class with no branch shows under every branch.
CREATE PROCEDURE dbo.spClasesgrupales
    @gymId INT,
    @idsucursal INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CL.cdclase, CL.cdgimnasio, CL.cdsucursal, CL.nombre, CL.cupo_maximo,
           (SELECT COUNT(*) FROM dbo.gim_reservas R WHERE R.cdclase = CL.cdclase AND R.cdgimnasio = CL.cdgimnasio) AS reservas,
           CL.tiempo_maximo_reserva, CL.horas_anticipa_reserva, CL.horas_anticipa_reserva_Finaliza, CL.min_puntos,
           CASE WHEN CL.estado = 1 THEN 'Activo' ELSE 'Inactiva' END AS estado
    FROM dbo.gim_clases CL
    WHERE CL.cdgimnasio = @gymId
      AND (@idsucursal = 0 OR CL.cdsucursal IS NULL OR CL.cdsucursal = @idsucursal)
    ORDER BY CL.nombre;
END
GO
