-- dbo.vw_ListaMisReservas: mapped by vw_ListaMisReservas (001_NorriVoCore/src/DAL/vw_ListaMisReservas.cs)
-- Reservations with client, class, teacher and branch names.
CREATE VIEW [dbo].[vw_ListaMisReservas]
AS
SELECT
    r.cdgimnasio AS [cdgimnasio],
    r.cdreserva AS [cdreserva],
    ISNULL(r.cdsucursal, 0) AS [cdsucursal],
    c.cli_nombres AS [cli_nombres],
    c.cli_primer_apellido AS [cli_primer_apellido],
    c.cli_segundo_apellido AS [cli_segundo_apellido],
    e.emp_nombre AS [emp_nombre],
    e.emp_primer_apellido AS [emp_primer_apellido],
    e.emp_segundo_apellido AS [emp_segundo_apellido],
    r.estado AS [estado],
    ISNULL(r.estadoImpreso, 0) AS [estadoImpreso],
    r.fecha_clase AS [fecha_clase],
    r.IdentificacionCliente AS [IdentificacionCliente],
    r.intensidad AS [intensidad],
    ISNULL(r.megas_utilizadas, 0) AS [megas_utilizadas],
    cl.nombre AS [nombre],
    s.suc_strNombre AS [suc_strNombre],
    ISNULL(r.tiq_utilizados, 0) AS [tiq_utilizados],
    r.ubi_reserva AS [ubi_reserva],
    cl.url_imagen AS [url_imagen]
FROM dbo.gim_reservas r
    LEFT JOIN dbo.gim_clientes c ON c.cli_identifi = r.IdentificacionCliente AND c.cdgimnasio = r.cdgimnasio
    LEFT JOIN dbo.gim_clases cl ON cl.cdclase = r.cdclase AND cl.cdgimnasio = r.cdgimnasio
    LEFT JOIN dbo.gim_horarios_clase h ON h.cdhorario_clase = r.cdhorario_clase AND h.cdgimnasio = r.cdgimnasio
    LEFT JOIN dbo.gim_empleados e ON CONVERT(VARCHAR(20), e.cdempleado) = h.profesor AND e.cdgimnasio = h.cdgimnasio
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = r.cdsucursal AND s.cdgimnasio = r.cdgimnasio;
GO
