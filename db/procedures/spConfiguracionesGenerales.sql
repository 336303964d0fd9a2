-- dbo.spConfiguracionesGenerales: the platform's general settings (strConexionSYLATOAdmin, no parameters; callers
-- RegistrarSesion.ConsultarDiasdeGracias at staff sign-in and Empleado/Principal/Default.aspx.cs IngresoaSucursal).
-- Both read Rows[0]["Dias_De_Gracia_SYLATO"], the days a licence is let run past its end date. No table of
-- db/tables holds that setting, so one row gives 0, the value both callers fall back on.
CREATE PROCEDURE dbo.spConfiguracionesGenerales
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CAST(0 AS INT) AS Dias_De_Gracia_SYLATO;
END
GO
