-- dbo.sp_ConsultarEstadosClientesAcademiaDeDanza: the clients booked in a class timetable (AbstractEntityDataContext
-- function, sp_ConsultarEstadosClientesAcademiaDeDanzaResult: IdentificacionCliente, cli_identifi, cli_nombres; no page
-- calls it). One row for each client with an active booking ("Activa") of timetable @cdhorario_clase of class @idClase
-- in gym @cdGimnasio.
CREATE PROCEDURE dbo.sp_ConsultarEstadosClientesAcademiaDeDanza
    @cdhorario_clase INT,
    @idClase INT,
    @cdGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT DISTINCT R.IdentificacionCliente, CL.cli_identifi, CL.cli_nombres
    FROM dbo.gim_reservas R
    INNER JOIN dbo.gim_clientes CL ON CL.cli_identifi = R.IdentificacionCliente AND CL.cdgimnasio = R.cdgimnasio
    WHERE R.cdgimnasio = @cdGimnasio AND R.cdclase = @idClase AND R.cdhorario_clase = @cdhorario_clase AND R.estado = 'Activa';
END
GO
