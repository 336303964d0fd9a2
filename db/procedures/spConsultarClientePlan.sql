-- dbo.spConsultarClientePlan: the gym's clients with a current plan, for the staff calendar's client search
-- (Empleado_Calendario.cargarClienteConsulta / listClientesConsulta): cli_identifi, the name parts, cli_mail,
-- cli_telefono, ALTO (high risk, cli_altoRiesgo: 'SI' or 'NO') and PLANN (the current plan's name, the one ending last;
-- invoices, then courtesy and subscriber plans). A current plan is not annulled and runs today.
CREATE PROCEDURE dbo.spConsultarClientePlan
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);
    SELECT c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido, c.cli_mail, c.cli_telefono,
           CASE WHEN ISNULL(c.cli_altoRiesgo, 0) = 1 THEN 'SI' ELSE 'NO' END AS ALTO,
           (SELECT TOP 1 p.pla_descripc FROM (
                SELECT pu.plusu_codigo_plan AS plan_codigo, pu.plusu_fecha_vcto AS vcto FROM dbo.gim_planes_usuario pu
                WHERE pu.cdgimnasio = c.cdgimnasio AND pu.plusu_identifi_cliente = c.cli_identifi AND ISNULL(pu.plusu_est_anulada, 0) = 0
                  AND pu.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pu.plusu_fecha_vcto >= @hoy
                UNION ALL
                SELECT pe.plusu_codigo_plan, pe.plusu_fecha_vcto FROM dbo.gim_planes_usuario_especiales pe
                WHERE pe.cdgimnasio = c.cdgimnasio AND pe.plusu_identifi_cliente = c.cli_identifi AND ISNULL(pe.plusu_est_anulada, 0) = 0
                  AND pe.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pe.plusu_fecha_vcto >= @hoy) v
                INNER JOIN dbo.gim_planes p ON p.pla_codigo = v.plan_codigo AND p.cdgimnasio = c.cdgimnasio
            ORDER BY v.vcto DESC) AS PLANN
    FROM dbo.gim_clientes c
    WHERE c.cdgimnasio = @cdgimnasio
      AND (EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pu WHERE pu.cdgimnasio = c.cdgimnasio AND pu.plusu_identifi_cliente = c.cli_identifi
                   AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pu.plusu_fecha_vcto >= @hoy)
        OR EXISTS (SELECT 1 FROM dbo.gim_planes_usuario_especiales pe WHERE pe.cdgimnasio = c.cdgimnasio AND pe.plusu_identifi_cliente = c.cli_identifi
                   AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND pe.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pe.plusu_fecha_vcto >= @hoy))
    ORDER BY c.cli_nombres, c.cli_primer_apellido;
END
GO
