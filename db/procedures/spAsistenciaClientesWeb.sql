-- dbo.spAsistenciaClientesWeb: the bookings of a class, for the staff's attendance page (callers: HorariosClaseBll
-- GetAsistenciaHorario, read by Empleado/Empleado_AsistenciaCliente, which keeps those of a day or a month and marks one
-- "Asistio" or "No Asistio"). Each row (spAsistenciaClientesWebResult): cli_identifi, nombreCliente, cli_telefono,
-- cli_mail, cdreserva, fecha_clase, estado, observaciones_asistencia, for the bookings of class @cdclase of gym
-- @cdgimnasio that were not annulled.
CREATE PROCEDURE dbo.spAsistenciaClientesWeb
    @cdclase INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT R.IdentificacionCliente AS cli_identifi,
           LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS nombreCliente,
           CL.cli_telefono, CL.cli_mail, R.cdreserva, R.fecha_clase, R.estado, R.observaciones_asistencia
    FROM dbo.gim_reservas R
    LEFT JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.IdentificacionCliente AND CL.cdgimnasio = R.cdgimnasio
    WHERE R.cdclase = @cdclase AND R.cdgimnasio = @cdgimnasio AND R.estado <> 'Anulada'
    ORDER BY R.fecha_clase;
END
GO
