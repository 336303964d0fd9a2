-- dbo.spCargarRegistroActividades_Det: the rows of the commercial activity log (callers: Empleado/Comercial/Actividades2
-- and Empleado_Comercial_Actividades, filtrarActividades with @codactividad (an activity's rows) and DetalleActividad
-- with @codactividadDet (one row); Empleado/Empleado_ModComRegActividad with the log's filters). One row a client of an
-- activity (gim_ModCom_Det of gim_ModCom_Enc): intID, IDEnc, dtmFecha (the row's date, else the activity's),
-- Actividad (the activity's description), TipoActividad and intIDTipoActividad (gim_ModCom_tipoActividades),
-- intEstado and strEstado (gim_ModCom_estados), strresultado, strTipo ('Cliente' when the person has an invoice,
-- else 'Prospecto'; @tipocliente 1 / 2), strCliIdentifi, strNombre, telefonoCliente, celularCliente, emailCliente
-- (gim_clientes), intIDResponsable and strNombreEmp (the activity's employee), dtmfechaCreacion. Filters left NULL
-- take all; @fechadesde/@fechahasta come as MM/dd/yyyy text.
CREATE PROCEDURE dbo.spCargarRegistroActividades_Det
    @cdgimnasio INT,
    @codactividad INT = NULL,
    @codactividadDet INT = NULL,
    @estado INT = NULL,
    @empleado INT = NULL,
    @fechadesde VARCHAR(20) = NULL,
    @fechahasta VARCHAR(20) = NULL,
    @actividad INT = NULL,
    @email VARCHAR(500) = NULL,
    @tipocliente INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT * FROM (
        SELECT D.intID, E.intID AS IDEnc, ISNULL(D.dtmFecha, E.dtmFecha) AS dtmFecha, E.strDescripcion AS Actividad,
               ISNULL(TA.ModCom_tiac_descripcion, '') AS TipoActividad, ISNULL(E.intIDTipoActividad, 0) AS intIDTipoActividad,
               D.intEstado, ISNULL(ES.ModCom_es_descripcion, '') AS strEstado, ISNULL(D.strResultado, '') AS strresultado,
               CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario P WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_identifi_cliente = D.strCliIdentifi)
                    THEN 'Cliente' ELSE 'Prospecto' END AS strTipo,
               D.strCliIdentifi,
               LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS strNombre,
               ISNULL(C.cli_telefono, '') AS telefonoCliente, ISNULL(C.cli_celular, '') AS celularCliente, ISNULL(C.cli_mail, '') AS emailCliente,
               ISNULL(E.intIDResponsable, 0) AS intIDResponsable,
               LTRIM(RTRIM(ISNULL(EM.emp_nombre, '') + ' ' + ISNULL(EM.emp_primer_apellido, ''))) AS strNombreEmp,
               E.dtmFechaCreacion AS dtmfechaCreacion
        FROM dbo.gim_ModCom_Det D
        INNER JOIN dbo.gim_ModCom_Enc E ON E.intID = D.intIDActividad AND E.cdgimnasio = @cdgimnasio
        LEFT JOIN dbo.gim_ModCom_tipoActividades TA ON TA.ModCom_tiac_codigo = E.intIDTipoActividad
        LEFT JOIN dbo.gim_ModCom_estados ES ON ES.ModCom_es_codigo = D.intEstado
        LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = @cdgimnasio AND C.cli_identifi = D.strCliIdentifi
        LEFT JOIN dbo.gim_empleados EM ON EM.cdgimnasio = @cdgimnasio AND EM.cdempleado = E.intIDResponsable
        WHERE (@codactividad IS NULL OR E.intID = @codactividad)
          AND (@codactividadDet IS NULL OR D.intID = @codactividadDet)
          AND (@estado IS NULL OR D.intEstado = @estado)
          AND (@empleado IS NULL OR E.intIDResponsable = @empleado)
          AND (@actividad IS NULL OR E.intIDTipoActividad = @actividad)
          AND (@email IS NULL OR C.cli_mail LIKE '%' + @email + '%')
    ) R
    WHERE (@fechadesde IS NULL OR R.dtmFecha >= CONVERT(DATETIME, @fechadesde, 101))
      AND (@fechahasta IS NULL OR R.dtmFecha < DATEADD(day, 1, CONVERT(DATETIME, @fechahasta, 101)))
      AND (@tipocliente IS NULL OR R.strTipo = CASE @tipocliente WHEN 1 THEN 'Cliente' ELSE 'Prospecto' END)
    ORDER BY R.dtmFecha, R.intID;
END
GO
