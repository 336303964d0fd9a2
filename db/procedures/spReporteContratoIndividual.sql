-- dbo.spReporteContratoIndividual: one client's signed contracts (gim_detalle_contrato), for the member's download of a
-- contract (Cliente/DescargaContratos Contrato and ContratoPlan CargarReporte, which read the client's and the
-- contract's signatures again by CONTRATO and contra) and ContratoBll TablaDeInformesContratoIndividual. @strUsuarioInicial
-- is the client, @codContrato the signed contract's number (dtcont_numcontrato), @intTipoContrato its type and
-- @intSucursal the branch of its plan (each 0 for any). Each row: CONTRATO, FECHA_FIRMA, ID (the client), NOMBRE, NUMERO
-- (the plan's invoice), tipo_contrato and Title (the type's name), gim_codigo_contrato, TIPO (FIRMA, or HUELLA when a
-- fingerprint signed it), TIPO_PLAN, SUCURSAL, TEXTO_CONTRATO and contra (the gym's contract, gim_contrato.cont_codigo),
-- and what the signing pages' mail (Quiosco/Principal SignContracts) puts into the contract's text: the client's
-- cli_direccio, cli_celular, correo and ciu_nombre, the branch's suc_strNombre and the signed plan's tipoPlan,
-- nombrePlan, fechaCompraPlan, fechaInicioPlan, fechaVencimientoPlan and costoPlan, as spReporteContratos answers them.
CREATE PROCEDURE dbo.spReporteContratoIndividual
    @cdgimnasio INT,
    @strUsuarioInicial VARCHAR(50),
    @intSucursal INT = 0,
    @intTipoContrato INT = 0,
    @codContrato INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @documento FLOAT = CASE WHEN ISNUMERIC(@strUsuarioInicial) = 1 THEN CAST(@strUsuarioInicial AS FLOAT) END;

    SELECT D.dtcont_numcontrato AS CONTRATO, D.dtcont_fecha_firma AS FECHA_FIRMA, CL.cli_identifi AS ID,
           LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS NOMBRE,
           D.dtcont_numero_plan AS NUMERO, T.gim_descripcion AS tipo_contrato, T.gim_codigo_contrato, T.gim_descripcion AS Title,
           CASE WHEN D.dtcont_huella_cliente IS NOT NULL THEN 'HUELLA' ELSE 'FIRMA' END AS TIPO, D.dtcont_tipo_plan AS TIPO_PLAN,
           S.suc_strNombre AS SUCURSAL, D.dtcont_txtContrato AS TEXTO_CONTRATO, C.cont_codigo AS contra,
           CL.cli_direccio, CL.cli_celular, CL.cli_mail AS correo, CI.ciu_nombre, S.suc_strNombre, PL.pla_tipo AS tipoPlan,
           PL.pla_descripc AS nombrePlan, P.plusu_fecha_compra AS fechaCompraPlan, P.plusu_fecha_inicio AS fechaInicioPlan,
           P.plusu_fecha_vcto AS fechaVencimientoPlan, ISNULL(P.plusu_valor, 0) + ISNULL(P.plusu_valor_iva, 0) AS costoPlan
    FROM dbo.gim_detalle_contrato D
    INNER JOIN dbo.gim_clientes CL ON CL.cdgimnasio = D.cdgimnasio AND CL.cli_identifi = CAST(CAST(D.dtcont_doc_cliente AS BIGINT) AS VARCHAR(15))
    INNER JOIN dbo.gim_tipo_contrato T ON T.gim_codigo_contrato = D.dtcont_FKcontrato
    LEFT JOIN dbo.gim_contrato C ON C.cdgimnasio = D.cdgimnasio AND C.int_fkTipoContrato = D.dtcont_FKcontrato
    LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = D.cdgimnasio AND S.suc_intpkIdentificacion = D.dtcont_sucursal_plan
    LEFT JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = D.cdgimnasio AND P.plusu_numero_fact = D.dtcont_numero_plan
         AND P.plusu_sucursal = D.dtcont_sucursal_plan AND P.plusu_fkdia_codigo = D.dtcont_fkdia_codigo
    LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = P.cdgimnasio AND PL.pla_codigo = P.plusu_codigo_plan
    LEFT JOIN dbo.gim_ciudades CI ON CI.cdgimnasio = CL.cdgimnasio AND CI.ciu_codigo = CL.cli_intCiudad
    WHERE D.cdgimnasio = @cdgimnasio AND D.dtcont_doc_cliente = @documento
      AND (ISNULL(@codContrato, 0) = 0 OR D.dtcont_numcontrato = @codContrato)
      AND (ISNULL(@intTipoContrato, 0) = 0 OR D.dtcont_FKcontrato = @intTipoContrato)
      AND (ISNULL(@intSucursal, 0) = 0 OR D.dtcont_sucursal_plan = @intSucursal)
    ORDER BY D.dtcont_fecha_firma DESC;
END
GO
