-- dbo.spGetHistoricoPesaje: a client's weigh-ins (Tbl_EvaluacionABBLL.obtenerInformeMensual; caller:
-- Empleado/Modulo Clientes.HistoricoPesaje consultarHistoricoPesaje, which reads every column of tblHistorico_Pesajes and strFecha).
-- The rows of tblHistorico_Pesajes of client @idPersona in gym @idEmpresa (both sent as text), oldest first, with
-- strFecha, the date of the weigh-in as dd/mm/yyyy.
CREATE PROCEDURE dbo.spGetHistoricoPesaje
    @idEmpresa NVARCHAR(20),
    @idPersona NVARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT P.intPkIdHistorico, P.IdentificacionCliente, P.intIdConsulta, P.cdgimnasio, P.fltEdadMetabolica, P.fltMasaMuscular, P.fltPeso,
           P.fltPorcentajeGrasa, P.fltPorcentajeHidratacion, P.fltMasaOsea, P.strClasificacionFisica, P.dtmFechaConsulta,
           CONVERT(VARCHAR(10), P.dtmFechaConsulta, 103) AS strFecha, P.fltPorcentajeGrasaViceral
    FROM dbo.tblHistorico_Pesajes P
    WHERE P.cdgimnasio = CONVERT(INT, @idEmpresa)
      AND P.IdentificacionCliente = @idPersona
    ORDER BY P.dtmFechaConsulta;
END
GO
