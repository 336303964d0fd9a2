-- dbo.spRptEntriesByDate: the entries to the gym (gim_entradas_usuarios) between two days, within the hours of day
-- from @dtmHoraInicial to @dtmHoraFinal (when the second is later), of one branch or all (0), of the people from
-- @strUsuarioInicial to @strUsuarioFinal (as text), of the plans in @plan (codes separated by commas; '' the range
-- @intPlanInicial..@intPlanFinal), of client group @intCodGrupo and EPS @intEPS (0: all), of the clients of commercial
-- adviser @ddlcomercialEmpleado ('0' or '': all). Employees' entries (Tipo 'Empleado') only with @bitInclEmp, alone
-- with @blnbitSoloEmp; @bitSoloConv keeps the entries of agreement invoices (plusu_bitEsConvenio). The plan data
-- (authorisation, tickets left, value of a session) come from the person's last invoice of the entry's plan bought
-- up to that day. With @bitAgrupar, @bitAgruparTotal or @bitxsemana the rows are one a person (a person and week with
-- @bitxsemana): Entradas counts them, the dates are text (first - last). Permanencia: time between entry and exit,
-- HH:mm. The entry and exit code and temperature are not kept by gim_entradas_usuarios (NULL). @bitCodPlan is taken
-- as sent. Caller: InformeBll.GetEntriesByDate (Informes/Movement/EntriesByDate).
CREATE PROCEDURE dbo.spRptEntriesByDate
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmHoraInicial SMALLDATETIME,
    @dtmHoraFinal SMALLDATETIME,
    @bitCodPlan BIT = 0,
    @bitAgrupar BIT = 0,
    @bitInclEmp BIT = 0,
    @bitSoloConv BIT = 0,
    @blnbitSoloEmp BIT = 0,
    @intCodGrupo INT = 0,
    @bitAgruparTotal BIT = 0,
    @intEPS INT = 0,
    @bitxsemana BIT = 0,
    @ddlcomercialEmpleado VARCHAR(100) = '',
    @plan VARCHAR(500) = '',
    @intPlanInicial INT = 0,
    @intPlanFinal INT = 99999999
AS
BEGIN
    SET NOCOUNT ON;

    SELECT en.enusu_identifi, en.enusu_fecha_entrada, en.enusu_fecha_salida, en.enusu_hora_entrada, en.enusu_hora_salida,
           CASE WHEN c.cli_identifi IS NULL AND e.emp_identifi IS NOT NULL
                THEN LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '')))
                ELSE LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) END AS Nombre,
           CASE WHEN c.cli_identifi IS NULL AND e.emp_identifi IS NOT NULL THEN 'Empleado' ELSE 'Cliente' END AS Tipo,
           p.pla_codigo, p.pla_descripc, CAST(c.cli_codigo_grupo AS INT) AS cli_codigo_grupo, g.gim_descripcion_grupo,
           s.suc_intpkIdentificacion, s.suc_strNombre, ep.eps_nombre, en.enusu_referenciacodigo, u.plusu_strAutorizacion,
           p.pla_cantidad, u.plusu_tiq_disponible,
           CASE WHEN ISNULL(p.pla_cantidad, 0) > 0 THEN u.plusu_valor / p.pla_cantidad END AS valorsesion,
           ISNULL(p.pla_cantidad, 0) - ISNULL(u.plusu_tiq_disponible, 0) AS nrosesion, u.plusu_tiq_disponible AS saldosesiones,
           DATEDIFF(YEAR, c.cli_fecha_nacimien, GETDATE()) AS Edad, sx.sex_nombre,
           DATEDIFF(MINUTE, en.enusu_hora_entrada, en.enusu_hora_salida) AS Minutos,
           DATEPART(WEEK, en.enusu_fecha_entrada) AS Semana, YEAR(en.enusu_fecha_entrada) AS Ano
    INTO #entradas
    FROM dbo.gim_entradas_usuarios en
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = en.cdgimnasio AND c.cli_identifi = en.enusu_identifi
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = en.cdgimnasio AND e.emp_identifi = en.enusu_identifi
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = en.cdgimnasio AND p.pla_codigo = en.enusu_plan
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = en.cdgimnasio AND s.suc_intpkIdentificacion = en.enusu_sucursal
    LEFT JOIN dbo.gim_eps ep ON ep.cdgimnasio = c.cdgimnasio AND ep.eps_codigo = c.cli_intepsc
    LEFT JOIN dbo.gim_sexos sx ON sx.cdgimnasio = c.cdgimnasio AND sx.sex_codigo = c.cli_sexo
    LEFT JOIN dbo.gim_planes_usuario u ON u.cdgimnasio = en.cdgimnasio
          AND u.cdplusu = (SELECT MAX(a.cdplusu) FROM dbo.gim_planes_usuario a
                           WHERE a.cdgimnasio = en.cdgimnasio AND a.plusu_identifi_cliente = en.enusu_identifi AND a.plusu_codigo_plan = en.enusu_plan
                             AND ISNULL(a.plusu_est_anulada, 0) = 0 AND CAST(a.plusu_fecha_compra AS DATE) <= CAST(en.enusu_fecha_entrada AS DATE))
    WHERE en.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR en.enusu_sucursal = @intSucursal)
      AND CAST(en.enusu_fecha_entrada AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (CAST(@dtmHoraFinal AS TIME) <= CAST(@dtmHoraInicial AS TIME)
           OR CAST(en.enusu_hora_entrada AS TIME) BETWEEN CAST(@dtmHoraInicial AS TIME) AND CAST(@dtmHoraFinal AS TIME))
      AND en.enusu_identifi BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND (CASE WHEN ISNULL(@plan, '') = '' THEN CASE WHEN en.enusu_plan BETWEEN ISNULL(@intPlanInicial, 0) AND ISNULL(@intPlanFinal, 99999999) THEN 1 ELSE 0 END
                WHEN ',' + REPLACE(@plan, ' ', '') + ',' LIKE '%,' + CAST(en.enusu_plan AS VARCHAR(20)) + ',%' THEN 1 ELSE 0 END) = 1
      AND (ISNULL(@intCodGrupo, 0) = 0 OR c.cli_codigo_grupo = @intCodGrupo)
      AND (ISNULL(@intEPS, 0) = 0 OR c.cli_intepsc = @intEPS)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND (ISNULL(@bitSoloConv, 0) = 0 OR u.plusu_bitEsConvenio = 1)
      AND (CASE WHEN c.cli_identifi IS NULL AND e.emp_identifi IS NOT NULL THEN 1 ELSE 0 END) IN
          (CASE WHEN ISNULL(@blnbitSoloEmp, 0) = 1 THEN 1 ELSE 0 END, CASE WHEN ISNULL(@bitInclEmp, 0) = 1 OR ISNULL(@blnbitSoloEmp, 0) = 1 THEN 1 ELSE 0 END);

    IF ISNULL(@bitAgrupar, 0) = 0 AND ISNULL(@bitAgruparTotal, 0) = 0 AND ISNULL(@bitxsemana, 0) = 0
        SELECT enusu_identifi, enusu_fecha_entrada, enusu_fecha_salida, NULL AS entryCode, NULL AS entryTemperature, NULL AS exitCode,
               NULL AS exitTemperature, enusu_hora_entrada, enusu_hora_salida, Nombre, Tipo, pla_codigo, pla_descripc, cli_codigo_grupo,
               gim_descripcion_grupo, suc_intpkIdentificacion, suc_strNombre, eps_nombre, enusu_referenciacodigo, plusu_strAutorizacion,
               pla_cantidad, plusu_tiq_disponible, valorsesion, nrosesion, saldosesiones, Edad, sex_nombre, 1 AS Entradas,
               RIGHT('0' + CAST(Minutos / 60 AS VARCHAR(10)), 2) + ':' + RIGHT('0' + CAST(Minutos % 60 AS VARCHAR(10)), 2) AS Permanencia
        FROM #entradas
        ORDER BY enusu_fecha_entrada, enusu_hora_entrada;
    ELSE
        SELECT enusu_identifi,
               FORMAT(MIN(enusu_fecha_entrada), 'yyyy/MM/dd') + ' - ' + FORMAT(MAX(enusu_fecha_entrada), 'yyyy/MM/dd') AS enusu_fecha_entrada,
               FORMAT(MAX(enusu_fecha_salida), 'yyyy/MM/dd') AS enusu_fecha_salida, NULL AS entryCode, NULL AS entryTemperature,
               NULL AS exitCode, NULL AS exitTemperature, MIN(enusu_hora_entrada) AS enusu_hora_entrada, MAX(enusu_hora_salida) AS enusu_hora_salida,
               MAX(Nombre) AS Nombre, MAX(Tipo) AS Tipo, MAX(pla_codigo) AS pla_codigo, MAX(pla_descripc) AS pla_descripc,
               MAX(cli_codigo_grupo) AS cli_codigo_grupo, MAX(gim_descripcion_grupo) AS gim_descripcion_grupo,
               MAX(suc_intpkIdentificacion) AS suc_intpkIdentificacion, MAX(suc_strNombre) AS suc_strNombre, MAX(eps_nombre) AS eps_nombre,
               NULL AS enusu_referenciacodigo, MAX(plusu_strAutorizacion) AS plusu_strAutorizacion, MAX(pla_cantidad) AS pla_cantidad,
               MIN(plusu_tiq_disponible) AS plusu_tiq_disponible, MAX(valorsesion) AS valorsesion, MAX(nrosesion) AS nrosesion,
               MIN(saldosesiones) AS saldosesiones, MAX(Edad) AS Edad, MAX(sex_nombre) AS sex_nombre, COUNT(*) AS Entradas,
               RIGHT('0' + CAST(SUM(ISNULL(Minutos, 0)) / 60 AS VARCHAR(10)), 2) + ':' + RIGHT('0' + CAST(SUM(ISNULL(Minutos, 0)) % 60 AS VARCHAR(10)), 2) AS Permanencia
        FROM #entradas
        GROUP BY enusu_identifi, CASE WHEN ISNULL(@bitxsemana, 0) = 1 THEN Ano * 100 + Semana ELSE 0 END
        ORDER BY Nombre;

    DROP TABLE #entradas;
END
GO
