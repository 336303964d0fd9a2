-- dbo.sp_InformeNotificaciones: the notifications report (InformeBll.GetDatosInformeNotificaciones; caller:
-- Informes/InformeNotificaciones, cargarInforme). The notifications of the gym's notification centre
-- (gim_centro_notificaciones) sent in [@fechaDesde, @fechaHasta] to the client @clientId (empty or NULL: every
-- client), newest first: cli_identifi, Nombre (the client's names), noti_fecha, noti_titulo, noti_descripcion,
-- noti_estado (1: not read yet).
CREATE PROCEDURE dbo.sp_InformeNotificaciones
    @cdgimnasio INT,
    @fechaDesde DATETIME,
    @fechaHasta DATETIME,
    @clientId VARCHAR(20) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT N.identificacion AS cli_identifi,
           LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS Nombre,
           N.noti_fecha, N.noti_titulo, N.noti_descripcion, N.noti_estado
    FROM dbo.gim_centro_notificaciones N
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = N.cdgimnasio AND C.cli_identifi = N.identificacion
    WHERE N.cdgimnasio = @cdgimnasio
      AND N.noti_fecha >= @fechaDesde AND N.noti_fecha <= @fechaHasta
      AND (ISNULL(@clientId, '') = '' OR N.identificacion = @clientId)
    ORDER BY N.noti_fecha DESC;
END
GO
