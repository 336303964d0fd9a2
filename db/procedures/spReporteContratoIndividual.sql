-- dbo.spReporteContratoIndividual: one signed contract (gim_detalle_contrato number @codContrato) of a client, with its
-- text, its kind (gim_contrato, gim_tipo_contrato), the invoice it was signed for and the client's and plan's data.
-- @strUsuarioInicial, @intSucursal and @intTipoContrato narrow it when given ('' / 0: any). TIPO is how it was signed
-- (Ambos, Huella, Firma Digital), TIPO_PLAN 'PLAN' or 'COBRO ADICIONAL' (dtcont_tipo_plan 2, as SignContracts saves an
-- additional charge). Callers: ContratoBll.TablaDeInformesContratoIndividual (clients page, client backup, signing
-- pages of staff and kiosk), Cliente/DescargaContratos/Contrato and ContratoPlan (which also read the plan's columns).
CREATE PROCEDURE dbo.spReporteContratoIndividual
    @cdgimnasio INT,
    @strUsuarioInicial VARCHAR(50) = '',
    @intSucursal INT = 0,
    @intTipoContrato INT = 0,
    @codContrato INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT d.dtcont_numcontrato AS CONTRATO, d.dtcont_fecha_firma AS FECHA_FIRMA,
           c.cli_identifi AS ID,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS NOMBRE,
           d.dtcont_numero_plan AS NUMERO, t.gim_descripcion AS tipo_contrato, ISNULL(t.gim_codigo_contrato, 0) AS gim_codigo_contrato,
           CASE WHEN d.dtcont_huella_cliente IS NOT NULL AND d.dtcont_firma_cliente IS NOT NULL THEN 'Ambos'
                WHEN d.dtcont_huella_cliente IS NOT NULL THEN 'Huella'
                WHEN d.dtcont_firma_cliente IS NOT NULL THEN 'Firma Digital' ELSE '' END AS TIPO,
           CASE WHEN d.dtcont_tipo_plan = 2 THEN 'COBRO ADICIONAL' ELSE 'PLAN' END AS TIPO_PLAN,
           s.suc_strNombre AS SUCURSAL, ISNULL(CAST(d.dtcont_txtContrato AS NVARCHAR(MAX)), k.cont_texto) AS TEXTO_CONTRATO,
           d.dtcont_FKcontrato AS contra,
           p.pla_descripc AS nombrePlan, pu.plusu_valor AS costoPlan, c.cli_mail AS correo, c.cli_direccio, c.cli_celular, ci.ciu_nombre,
           pu.plusu_fecha_inicio AS fechaInicioPlan, pu.plusu_fecha_compra AS fechaCompraPlan, pu.plusu_fecha_vcto AS fechaVencimientoPlan,
           p.pla_tipo AS tipoPlan, ps.suc_strNombre AS suc_strNombre
    FROM dbo.gim_detalle_contrato d
    INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = d.cdgimnasio AND c.cli_identifi = CAST(CAST(d.dtcont_doc_cliente AS BIGINT) AS VARCHAR(15))
    LEFT JOIN dbo.gim_contrato k ON k.cdgimnasio = d.cdgimnasio AND k.cont_codigo = d.dtcont_FKcontrato
    LEFT JOIN dbo.gim_tipo_contrato t ON t.gim_codigo_contrato = k.int_fkTipoContrato
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = d.cdgimnasio AND s.suc_intpkIdentificacion = d.dtcont_sucursal_plan
    LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = d.cdgimnasio AND pu.plusu_numero_fact = d.dtcont_numero_plan
          AND pu.plusu_sucursal = d.dtcont_sucursal_plan AND pu.plusu_fkdia_codigo = d.dtcont_fkdia_codigo
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_sucursales ps ON ps.cdgimnasio = pu.cdgimnasio AND ps.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_ciudades ci ON ci.cdgimnasio = c.cdgimnasio AND ci.ciu_codigo = c.cli_intCiudad
    WHERE d.cdgimnasio = @cdgimnasio
      AND (ISNULL(@codContrato, 0) = 0 OR d.dtcont_numcontrato = @codContrato)
      AND (ISNULL(@strUsuarioInicial, '') = '' OR c.cli_identifi = LTRIM(RTRIM(@strUsuarioInicial)))
      AND (ISNULL(@intSucursal, 0) = 0 OR d.dtcont_sucursal_plan = @intSucursal)
      AND (ISNULL(@intTipoContrato, 0) = 0 OR k.int_fkTipoContrato = @intTipoContrato)
    ORDER BY d.dtcont_fecha_firma DESC;
END
GO
