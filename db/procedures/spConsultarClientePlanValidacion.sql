-- dbo.spConsultarClientePlanValidacion: before the staff calendar books a client into a class's timetable
-- (Empleado_Calendario.listDatosReserva), the client with the current plan: ID (cli_identifi), CLIENTE (the name),
-- PLANU (the plan's name), CODPLAN (its code; the plan ending last, invoices before courtesy and subscriber plans) and
-- TIENERESERVA: 'SI' when the client holds a booking of timetable @cdhorario (class @cdclase) in force (booked, today or
-- later), else 'NO'. No row when the client has no current plan.
CREATE PROCEDURE dbo.spConsultarClientePlanValidacion
    @cdgimnasio INT,
    @cc VARCHAR(15),
    @cdclase INT = NULL,
    @cdhorario INT = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @hoy DATETIME = CAST(GETDATE() AS DATE);
    SELECT TOP 1 c.cli_identifi AS ID,
           ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS CLIENTE,
           p.pla_descripc AS PLANU, v.plan_codigo AS CODPLAN,
           CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_reservas r WHERE r.cdgimnasio = @cdgimnasio AND r.IdentificacionCliente = c.cli_identifi
                             AND r.cdhorario_clase = @cdhorario AND (@cdclase IS NULL OR r.cdclase = @cdclase) AND r.estado = 'Activa' AND r.fecha_clase >= @hoy)
                THEN 'SI' ELSE 'NO' END AS TIENERESERVA
    FROM dbo.gim_clientes c
        INNER JOIN (SELECT pu.plusu_identifi_cliente AS cliente, pu.plusu_codigo_plan AS plan_codigo, pu.plusu_fecha_vcto AS vcto, 0 AS especial
                    FROM dbo.gim_planes_usuario pu
                    WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pu.plusu_fecha_vcto >= @hoy
                    UNION ALL
                    SELECT pe.plusu_identifi_cliente, pe.plusu_codigo_plan, pe.plusu_fecha_vcto, 1
                    FROM dbo.gim_planes_usuario_especiales pe
                    WHERE pe.cdgimnasio = @cdgimnasio AND ISNULL(pe.plusu_est_anulada, 0) = 0 AND pe.plusu_fecha_inicio < DATEADD(DAY, 1, @hoy) AND pe.plusu_fecha_vcto >= @hoy) v
            ON v.cliente = c.cli_identifi
        LEFT JOIN dbo.gim_planes p ON p.pla_codigo = v.plan_codigo AND p.cdgimnasio = c.cdgimnasio
    WHERE c.cdgimnasio = @cdgimnasio AND c.cli_identifi = LTRIM(RTRIM(@cc))
    ORDER BY v.especial, v.vcto DESC;
END
GO
