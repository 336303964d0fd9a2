-- dbo.spInformationGraphics: the physical exams of a gym's client, newest first, for the progress
-- charts (ExamenFisicoBll.getInformationGraphics / consultarExamenFisicoFecha; callers:
-- Cliente/Principal (cargarGraficas), Empleado/Modulo/Empleado_Modulo_Clientes.ListaGraficas,
-- Empleado_Modulo_ClientesRespaldo.ListaGraficas, Empleado/Informacion/avancesCliente). Callers read row 0 as
-- the current values, rows 1 and 2 as the two before: strPeso, strPesoGraso, strIMC,
-- strPorcentajeGrasa and the targets strIdealPeso, strIdealPesoMagro, strIdealIMC,
-- strIdealPorcentajeGrasa, strIdealDias, strIdealHorasSemanales, and the API's muscle chart
-- strProcentajeMasaMuscular (GraficasBll.ListaGraficasAPI). An exam belongs to the client
-- through its consultation (tblConsulta.strIdentificacionPaciente), both of the gym, as
-- ExamenFisicoBll.consultarExamenFisico joins them.
CREATE PROCEDURE dbo.spInformationGraphics
    @cdgimnasio INT,
    @clientID NVARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT E.intPkExamenFisico, E.datFechaCreacion,
           E.strPeso, E.strPesoGraso, E.strIMC, E.strPorcentajeGrasa,
           E.strIdealPeso, E.strIdealPesoMagro, E.strIdealIMC, E.strIdealPorcentajeGrasa,
           E.strIdealDias, E.strIdealHorasSemanales, E.PorcentajeMasaMuscular AS strProcentajeMasaMuscular
    FROM dbo.tblExamenFisico E
    INNER JOIN dbo.tblConsulta C ON E.intFkConsulta = C.intPkConsulta
    WHERE E.intEmpresa = @cdgimnasio
      AND C.intEmpresa = @cdgimnasio
      AND C.strIdentificacionPaciente = @clientID
    ORDER BY E.datFechaCreacion DESC;
END
GO
