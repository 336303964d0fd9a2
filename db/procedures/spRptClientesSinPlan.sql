-- dbo.spRptClientesSinPlan: the gym's active clients (cli_estado) of one branch or all (0) with no invoice and no
-- courtesy current today (not annulled, expiring today or later), with their last expiry (NULL: never bought).
-- Caller: InformeBll.InformeClientesSinPlanesVigentes (vistaFacturaporTurno, tipo 9), which shows the table in the
-- report viewer as it comes.
CREATE PROCEDURE dbo.spRptClientesSinPlan
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT c.cli_identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           c.cli_telefono, c.cli_celular, c.cli_mail, c.cli_direccio, s.suc_strNombre,
           (SELECT MAX(pu.plusu_fecha_vcto) FROM dbo.gim_planes_usuario pu
             WHERE pu.cdgimnasio = c.cdgimnasio AND pu.plusu_identifi_cliente = c.cli_identifi AND ISNULL(pu.plusu_est_anulada, 0) = 0) AS UltimoVencimiento
    FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = c.cdgimnasio AND s.suc_intpkIdentificacion = c.cli_sucursal
    WHERE c.cdgimnasio = @cdgimnasio
      AND ISNULL(c.cli_estado, 1) = 1
      AND (@intSucursal = 0 OR c.cli_sucursal = @intSucursal)
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pu
                      WHERE pu.cdgimnasio = c.cdgimnasio AND pu.plusu_identifi_cliente = c.cli_identifi
                        AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND CAST(pu.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE))
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales pe
                      WHERE pe.cdgimnasio = c.cdgimnasio AND pe.plusu_identifi_cliente = c.cli_identifi
                        AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND CAST(pe.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE))
    ORDER BY Nombre;
END
GO
