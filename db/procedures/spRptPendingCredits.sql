-- dbo.spRptPendingCredits: the credits (gim_creditos) granted between two days, not paid and not annulled, of the
-- clients from @strUsuarioInicial to @strUsuarioFinal (as text), of one branch or all (0), of the clients of
-- commercial adviser @ddlcomercialEmpleado ('0' or '': all); Valor = what remains (value less paid). Caller:
-- InformeBll.GetPendingCredits (Informes/Movement/PendingCredits).
CREATE PROCEDURE dbo.spRptPendingCredits
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT cr.cre_factura, ISNULL(cr.cre_valor, 0) - ISNULL(cr.cre_valor_abono, 0) AS Valor,
           CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) AS cre_identifi, cr.cre_fecha,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           c.cli_telefono, c.cli_celular, c.cli_mail, c.cli_direccio, s.suc_intpkIdentificacion, s.suc_strNombre
    FROM dbo.gim_creditos cr
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = cr.cdgimnasio AND c.cli_identifi = CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = cr.cdgimnasio AND s.suc_intpkIdentificacion = cr.cre_sucursal
    WHERE cr.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR cr.cre_sucursal = @intSucursal)
      AND ISNULL(cr.cre_pagado, 0) = 0 AND ISNULL(cr.cre_anulado, 0) = 0
      AND CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(cr.cre_fecha AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY cr.cre_fecha;
END
GO
