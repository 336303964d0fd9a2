-- dbo.spCargarRegistroActividades: the commercial activity log's rows by person (callers: Empleado/Comercial/Actividades2
-- and Empleado_Comercial_Actividades, filtrarActividadesPorTipoVenc: the overdue and due-soon ones, of the employee
-- @empleado (cdempleado) when not a manager; Empleado/Empleado_ModComRegActividad.ConsultasActividad with @codactividad). One row a
-- client of an activity (gim_ModCom_Det of gim_ModCom_Enc): intID, cli_identifi, Actividad and strObjetivo (the
-- activity's description), inttipoActividad, Estado and strEstado, strresultado, dtmfechaComprom (the row's date,
-- else the activity's), dtmfechaCreacion, strTipo ('Cliente' when the person has an invoice, else 'Prospecto'),
-- strNombre, telefonoCliente, celularCliente, emailCliente, strNombreEmp.
CREATE PROCEDURE dbo.spCargarRegistroActividades
    @cdgimnasio INT,
    @empleado INT = NULL,
    @codactividad INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT D.intID, D.strCliIdentifi AS cli_identifi, E.strDescripcion AS Actividad, E.strDescripcion AS strObjetivo,
           ISNULL(E.intIDTipoActividad, 0) AS inttipoActividad, D.intEstado AS Estado, ISNULL(ES.ModCom_es_descripcion, '') AS strEstado,
           ISNULL(D.strResultado, '') AS strresultado, ISNULL(D.dtmFecha, E.dtmFecha) AS dtmfechaComprom, E.dtmFechaCreacion AS dtmfechaCreacion,
           CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario P WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_identifi_cliente = D.strCliIdentifi)
                THEN 'Cliente' ELSE 'Prospecto' END AS strTipo,
           LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS strNombre,
           ISNULL(C.cli_telefono, '') AS telefonoCliente, ISNULL(C.cli_celular, '') AS celularCliente, ISNULL(C.cli_mail, '') AS emailCliente,
           LTRIM(RTRIM(ISNULL(EM.emp_nombre, '') + ' ' + ISNULL(EM.emp_primer_apellido, ''))) AS strNombreEmp
    FROM dbo.gim_ModCom_Det D
    INNER JOIN dbo.gim_ModCom_Enc E ON E.intID = D.intIDActividad AND E.cdgimnasio = @cdgimnasio
    LEFT JOIN dbo.gim_ModCom_estados ES ON ES.ModCom_es_codigo = D.intEstado
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = @cdgimnasio AND C.cli_identifi = D.strCliIdentifi
    LEFT JOIN dbo.gim_empleados EM ON EM.cdgimnasio = @cdgimnasio AND EM.cdempleado = E.intIDResponsable
    WHERE (@empleado IS NULL OR E.intIDResponsable = @empleado)
      AND (@codactividad IS NULL OR E.intID = @codactividad)
    ORDER BY ISNULL(D.dtmFecha, E.dtmFecha), D.intID;
END
GO
