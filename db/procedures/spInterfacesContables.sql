-- dbo.spInterfacesContables: the sales behind the accounting interface files (InterfacesContablesBll.getInterfaces;
-- caller: Empleado/Modulo/Gestion_Interfaces, getDescargarDetalle, which writes the file of @codProveedor and
-- @codArchivo from these rows: "01" Contabilidad and Terceros, "02" SONFSIN). One row an invoice of the gym bought in
-- [@fechadesde, @fechahasta] (voided ones too: the files write them as voided), of the branch @cdSucursal (absent: all),
-- with its plan (gim_planes: pla_descripc, pla_cuenta_contab, pla_tipo_ctacontable,
-- pla_codigo_producto_interfaz_contable), its first payment type (plusu_forma_pago, gim_formas_pago: pag_descrip,
-- pag_tipo, pag_CtaContable), its branch's voucher code (suc_strCodCompInterfazCont) and its client (gim_clientes),
-- in the names the files read: TOTAL (value plus tax less discount), plusu_fecha_compra_f, Nit, Nombre,
-- NombreCliente, PrimerApellido, SegundoApellido, Direccion, Telefono, Celular, Email, Sexo and TipoIdentifi (the
-- codes' equivalences), Ciudad, Pais, TipoPersona and EsRazonSocial (the client's person type: 1 natural 'N', else
-- juridical 'J'/'S'). @codArchivo chooses nothing more: every file takes the same rows.
CREATE PROCEDURE dbo.spInterfacesContables
    @fechadesde DATETIME,
    @fechahasta DATETIME,
    @codProveedor VARCHAR(10),
    @codArchivo VARCHAR(50),
    @cdgimnasio INT,
    @cdSucursal INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT P.plusu_numero_fact, P.plusu_fkdia_codigo, P.plusu_sucursal, P.plusu_codigo_plan, P.plusu_identifi_cliente,
           P.plusu_fecha_compra, P.plusu_fecha_compra AS plusu_fecha_compra_f, P.plusu_fecha_inicio, P.plusu_fecha_vcto,
           ISNULL(P.plusu_est_anulada, 0) AS plusu_est_anulada, P.plusu_descripc_anulada, ISNULL(P.plusu_bitregistroonline, 0) AS plusu_bitregistroonline,
           ISNULL(P.plusu_valor, 0) AS plusu_valor, ISNULL(P.plusu_valor_iva, 0) AS plusu_valor_iva, ISNULL(P.plusu_descuento, 0) AS plusu_descuento,
           ISNULL(P.plusu_valor, 0) + ISNULL(P.plusu_valor_iva, 0) - ISNULL(P.plusu_descuento, 0) AS TOTAL,
           ISNULL(PL.pla_descripc, '') AS pla_descripc, ISNULL(PL.pla_cuenta_contab, '') AS pla_cuenta_contab,
           ISNULL(PL.pla_tipo_ctacontable, '') AS pla_tipo_ctacontable, ISNULL(PL.pla_codigo_producto_interfaz_contable, '') AS pla_codigo_producto_interfaz_contable,
           ISNULL(FP.pag_descrip, '') AS pag_descrip, FP.pag_tipo, ISNULL(FP.pag_CtaContable, '') AS pag_CtaContable,
           S.suc_strCodCompInterfazCont,
           C.cli_identifi, ISNULL(C.cli_identifiString, C.cli_identifi) AS cli_identifiString, C.cli_fecha_nacimien, C.cli_acudiente,
           P.plusu_identifi_cliente AS Nit,
           LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS Nombre,
           ISNULL(C.cli_nombres, '') AS NombreCliente, ISNULL(C.cli_primer_apellido, '') AS PrimerApellido, ISNULL(C.cli_segundo_apellido, '') AS SegundoApellido,
           ISNULL(C.cli_direccio, '') AS Direccion, ISNULL(C.cli_telefono, '') AS Telefono, ISNULL(C.cli_celular, '') AS Celular, ISNULL(C.cli_mail, '') AS Email,
           ISNULL(SX.sex_equivalencia, '') AS Sexo, ISNULL(TI.tipoiden_equivalencia, '') AS TipoIdentifi,
           ISNULL(CAST(C.cli_intCiudad AS VARCHAR(10)), '') AS Ciudad, ISNULL(CAST(C.cli_intPais AS VARCHAR(10)), '') AS Pais,
           CASE WHEN ISNULL(C.TypePersonID, 1) = 1 THEN 'N' ELSE 'J' END AS TipoPersona,
           CASE WHEN ISNULL(C.TypePersonID, 1) = 1 THEN 'N' ELSE 'S' END AS EsRazonSocial
    FROM dbo.gim_planes_usuario P
    LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = P.cdgimnasio AND PL.pla_codigo = P.plusu_codigo_plan
    LEFT JOIN dbo.gim_formas_pago FP ON FP.cdgimnasio = P.cdgimnasio AND CAST(FP.pag_codigo AS VARCHAR(10)) = P.plusu_forma_pago
    LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = P.cdgimnasio AND S.suc_intpkIdentificacion = P.plusu_sucursal
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = P.cdgimnasio AND C.cli_identifi = P.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sexos SX ON SX.cdgimnasio = C.cdgimnasio AND SX.sex_codigo = C.cli_sexo
    LEFT JOIN dbo.gim_tipo_identificacion TI ON TI.cdgimnasio = C.cdgimnasio AND TI.tipoiden_codigo = C.cli_tipo_identifi
    WHERE P.cdgimnasio = @cdgimnasio
      AND P.plusu_fecha_compra >= @fechadesde AND P.plusu_fecha_compra < DATEADD(day, 1, @fechahasta)
      AND (@cdSucursal IS NULL OR P.plusu_sucursal = @cdSucursal)
    ORDER BY P.plusu_fkdia_codigo, P.plusu_numero_fact;
END
GO
