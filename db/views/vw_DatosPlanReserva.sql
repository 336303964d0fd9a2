-- dbo.vw_DatosPlanReserva: mapped by vw_DatosPlanReserva (001_NorriVoCore/src/DAL/vw_DatosPlanReserva.cs)
-- Current plans with the tickets and points a reservation can use.
CREATE VIEW [dbo].[vw_DatosPlanReserva]
AS
SELECT
    pu.cdgimnasio AS [cdgimnasio],
    pu.plusu_fecha_inicio AS [plusu_fecha_inicio],
    pu.plusu_fecha_vcto AS [plusu_fecha_vcto],
    pu.plusu_identifi_cliente AS [plusu_identifi_cliente],
    ISNULL(pu.plusu_intcantidadtotaltiquetes, 0) AS [plusu_intcantidadtotaltiquetes],
    ISNULL(pu.plusu_puntosdisponibles, 0) AS [plusu_puntosdisponibles]
FROM dbo.gim_planes_usuario pu
WHERE pu.plusu_fecha_vcto >= CAST(GETDATE() AS DATE) AND ISNULL(pu.plusu_est_anulada, 0) = 0;
GO
