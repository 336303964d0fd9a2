-- dbo.vw_ClientesReservaEmpleado: mapped by vw_ClientesReservaEmpleado (001_NorriVoCore/src/DAL/vw_ClientesReservaEmpleado.cs)
-- Clients with a current plan, with the points and tickets left on it, for employee-made reservations.
CREATE VIEW [dbo].[vw_ClientesReservaEmpleado]
AS
SELECT
    c.cdgimnasio AS [cdgimnasio],
    c.cli_identifi AS [cli_identifi],
    ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS [nombre],
    pu.plusu_puntosdisponibles AS [plusu_puntosdisponibles],
    pu.plusu_intcantidadtotaltiquetes AS [plusu_intcantidadtotaltiquetes],
    CAST(pu.plusu_numero_fact AS FLOAT) AS [plusu_numero_fact]
FROM dbo.gim_clientes c
    INNER JOIN dbo.gim_planes_usuario pu ON pu.plusu_identifi_cliente = c.cli_identifi AND pu.cdgimnasio = c.cdgimnasio
    INNER JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
WHERE pu.plusu_fecha_vcto >= CAST(GETDATE() AS DATE) AND ISNULL(pu.plusu_est_anulada, 0) = 0;
GO
