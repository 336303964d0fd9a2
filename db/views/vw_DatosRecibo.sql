-- dbo.vw_DatosRecibo: mapped by vw_DatosRecibo (001_NorriVoCore/src/DAL/vw_DatosRecibo.cs)
-- One reservation with its client, class, timetable and teacher, as the reservation receipt shows it.
CREATE VIEW [dbo].[vw_DatosRecibo]
AS
SELECT
    r.cdreserva AS [cdreserva],
    c.cli_nombres AS [cli_nombres],
    c.cli_primer_apellido AS [cli_primer_apellido],
    c.cli_segundo_apellido AS [cli_segundo_apellido],
    r.descripcion_plan AS [descripcion_plan],
    r.dias_disponibles_plan AS [dias_disponibles_plan],
    r.fecha_clase AS [fecha_clase],
    r.fecha_maxima_cancelacion AS [fecha_maxima_cancelacion],
    r.fecha_ultima_reserva AS [fecha_ultima_reserva],
    r.fecha_vigencia_plan AS [fecha_vigencia_plan],
    h.hora AS [hora],
    h.hora_fin AS [hora_fin],
    r.intensidad AS [intensidad],
    ISNULL(r.megas_utilizadas, 0) AS [megas_utilizadas],
    ISNULL(r.megas_vigentes_al_reservar, 0) AS [megas_vigentes_al_reservar],
    cl.nombre AS [nombre],
    ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '') AS [profesor],
    r.tipo_plan AS [tipo_plan],
    ISNULL(r.tiq_vigentes_al_reservar, 0) AS [tiq_vigentes_al_reservar],
    r.ubi_reserva AS [ubi_reserva]
FROM dbo.gim_reservas r
    LEFT JOIN dbo.gim_clientes c ON c.cli_identifi = r.IdentificacionCliente AND c.cdgimnasio = r.cdgimnasio
    LEFT JOIN dbo.gim_clases cl ON cl.cdclase = r.cdclase AND cl.cdgimnasio = r.cdgimnasio
    LEFT JOIN dbo.gim_horarios_clase h ON h.cdhorario_clase = r.cdhorario_clase AND h.cdgimnasio = r.cdgimnasio
    LEFT JOIN dbo.gim_empleados e ON CONVERT(VARCHAR(20), e.cdempleado) = h.profesor AND e.cdgimnasio = h.cdgimnasio;
GO
