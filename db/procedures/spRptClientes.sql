-- dbo.spRptClientes: the clients registered (cli_fecha_ingreso) between two days, from @strUsuarioInicial to
-- @strUsuarioFinal (as text; both blank: all), of one branch or all (0), for the report viewer
-- (InformeBll.InformeClientesPorFecha, vistaFacturaporTurno, tipo 6), read through spRptClientesResult: Tipo
-- 'CLIENTE' or 'VISITANTE' (no invoice), Sexo (gim_sexos), cli_estado 'A' active or 'I'.
CREATE PROCEDURE dbo.spRptClientes
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario pu WHERE pu.cdgimnasio = c.cdgimnasio AND pu.plusu_identifi_cliente = c.cli_identifi)
                THEN 'CLIENTE' ELSE 'VISITANTE' END AS Tipo,
           c.cli_identifi, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, c.cli_fecha_nacimien, c.cli_fecha_ingreso, CAST(ISNULL(sx.sex_nombre, '') AS VARCHAR(9)) AS Sexo,
           c.cli_direccio, c.cli_mail, c.cli_telefono, c.cli_celular, CASE WHEN ISNULL(c.cli_estado, 1) = 1 THEN 'A' ELSE 'I' END AS cli_estado,
           s.suc_strNombre
    FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_sexos sx ON sx.cdgimnasio = c.cdgimnasio AND sx.sex_codigo = c.cli_sexo
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = c.cdgimnasio AND s.suc_intpkIdentificacion = c.cli_sucursal
    WHERE c.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR c.cli_sucursal = @intSucursal)
      AND CAST(c.cli_fecha_ingreso AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (LTRIM(ISNULL(@strUsuarioInicial, '')) = '' AND LTRIM(ISNULL(@strUsuarioFinal, '')) = ''
           OR c.cli_identifi BETWEEN LTRIM(@strUsuarioInicial) AND LTRIM(@strUsuarioFinal))
    ORDER BY c.cli_fecha_ingreso;
END
GO
