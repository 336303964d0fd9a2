-- dbo.spInformeDeMedicion: the measurement of the campaigns @intID ("3,8,12"; gim_Campanas): for each, its name and
-- creation, the clients it reached (the commercial activities programmed for it, gim_ModComProgramActividad.cam_id),
-- how many of them bought a plan (invoices not annulled) from the campaign's creation on, that share (percent), the
-- plans they bought and their total value; values as text, as the page shows them.
-- Caller: Empleado/Comercial/Actividades2 (ConsultarInformeDeMedicion), which passes only the campaigns.
CREATE PROCEDURE dbo.spInformeDeMedicion
    @intID VARCHAR(MAX) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.nombre AS [Nombre de la Campaña], CONVERT(VARCHAR(10), v.fechaCreacion, 111) AS [Fecha de creación de la Campaña],
           CAST(v.contactos AS VARCHAR(20)) AS [Cantidad de contactos], CAST(v.ventas AS VARCHAR(20)) AS [Ventas finalizadas],
           CAST(CASE WHEN v.contactos = 0 THEN 0 ELSE ROUND(v.ventas * 100.0 / v.contactos, 2) END AS VARCHAR(20)) AS [Porcentaje de cierre],
           ISNULL(v.planes, '') AS [Plan adquirido], CAST(v.valor AS VARCHAR(30)) AS [Valor total]
    FROM (SELECT k.intID, k.[strNombreCampaña] AS nombre, k.fechaCreacion,
                 (SELECT COUNT(DISTINCT a.cli_identifi) FROM dbo.gim_ModComProgramActividad a WHERE a.cdgimnasio = k.cdgimnasio AND a.cam_id = k.intID) AS contactos,
                 (SELECT COUNT(DISTINCT pu.plusu_identifi_cliente) FROM dbo.gim_planes_usuario pu
                   WHERE pu.cdgimnasio = k.cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_compra >= k.fechaCreacion
                     AND pu.plusu_identifi_cliente IN (SELECT a.cli_identifi FROM dbo.gim_ModComProgramActividad a WHERE a.cdgimnasio = k.cdgimnasio AND a.cam_id = k.intID)) AS ventas,
                 STUFF((SELECT DISTINCT ', ' + p.pla_descripc FROM dbo.gim_planes_usuario pu
                        INNER JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
                        WHERE pu.cdgimnasio = k.cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_compra >= k.fechaCreacion
                          AND pu.plusu_identifi_cliente IN (SELECT a.cli_identifi FROM dbo.gim_ModComProgramActividad a WHERE a.cdgimnasio = k.cdgimnasio AND a.cam_id = k.intID)
                        FOR XML PATH('')), 1, 2, '') AS planes,
                 (SELECT ISNULL(SUM(ISNULL(pu.plusu_valor, 0) + ISNULL(pu.plusu_valor_iva, 0)), 0) FROM dbo.gim_planes_usuario pu
                   WHERE pu.cdgimnasio = k.cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_compra >= k.fechaCreacion
                     AND pu.plusu_identifi_cliente IN (SELECT a.cli_identifi FROM dbo.gim_ModComProgramActividad a WHERE a.cdgimnasio = k.cdgimnasio AND a.cam_id = k.intID)) AS valor
          FROM dbo.gim_Campanas k
          WHERE k.intID IN (SELECT CAST(LTRIM(RTRIM(x.value)) AS INT) FROM STRING_SPLIT(@intID, ',') x WHERE LTRIM(RTRIM(x.value)) <> '')) v
    ORDER BY v.intID;
END
GO
