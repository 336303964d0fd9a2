-- dbo.spCampanasFiltroEditar: one campaign of the gym for editing (CampanasBLL.consultarCampanaPorID,
-- Empleado/Modulo/CampaniaCodigoPromocionales CargarCodigosPromocionalesFiltro). Its caller names the parameters
-- @@cdgimnasio and @@idCampana. Columns as the page reads them: NOMBRE_CAMPANA, CODIGO_PROMOCIONAL,
-- TERMINOS_CONDICIONES, PORCENTAJE_DESCUENTO, VALOR_DESCUENTO, CANTIDAD_USOS, FECHA_INICIO_COMPLETA and FECHA_INICIO
-- (yyyy-mm-dd), HORA_INICIO, FECHA_FIN_COMPLETA, FECHA_FIN, HORA_FIN, PLANES (the plan codes, comma-separated, that the
-- page splits and names).
CREATE PROCEDURE dbo.spCampanasFiltroEditar
    @@cdgimnasio INT,
    @@idCampana VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.[strNombreCampaña] AS NOMBRE_CAMPANA, c.CodigoPromocional AS CODIGO_PROMOCIONAL,
           c.Terminos_Condiciones AS TERMINOS_CONDICIONES, c.PorcentajeDescuento AS PORCENTAJE_DESCUENTO,
           c.valorDescuento AS VALOR_DESCUENTO, c.CantidadDeUsos AS CANTIDAD_USOS,
           c.fechaInicio AS FECHA_INICIO_COMPLETA, CONVERT(VARCHAR(10), c.fechaInicio, 120) AS FECHA_INICIO, c.HoraInicia AS HORA_INICIO,
           c.fechaFinaliza AS FECHA_FIN_COMPLETA, CONVERT(VARCHAR(10), c.fechaFinaliza, 120) AS FECHA_FIN, c.HoraFin AS HORA_FIN,
           (SELECT STRING_AGG(d.idPlan, ',') FROM dbo.gim_Campanas_Det d
            WHERE d.cdgimnasio = c.cdgimnasio AND d.fk_CodigoPromocional = c.CodigoPromocional) AS PLANES
    FROM dbo.gim_Campanas c
    WHERE c.cdgimnasio = @@cdgimnasio AND CAST(c.intID AS VARCHAR(20)) = @@idCampana;
END
GO
