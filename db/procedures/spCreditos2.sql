-- dbo.spCreditos2: a client's credits (gim_creditos) and their payments (gim_pago_creditos, gim_detalle_pago_credito)
-- by action @strTipoAccion (CreditosBLL.DetalleCredito, GetCreditDetailToRetireClient and ConsultaCreditosSp; the page
-- Empleado/Informacion/Pagodecreditos). Credits and payments are of branch @pag_sucursal; a client is matched by its
-- identification as text (cre_identifi is a number).
--   ClienteBusqueda              the client of identification @cre_identifi: id, Cliente, Grupo (the family group flag,
--                                read as "True"), Subgrupo;
--   SeleccionaParaGrid           the client's credits not paid nor annulled: CodPago (credit number), Factura,
--                                Resolucion, FechaPago (the date due: the page warns when it is past), ValorAPagar,
--                                TotalAbonado, ValorResta (what remains), ValorAbono (0: the payment the user types);
--   SelectToGridToRetireClient   the same, of invoice @cre_factura (0: all);
--   SeleccionaParaGridPrincipal  the branch's credit payments: NRO (payment number), Identificacion, Cliente, Pag_fecha,
--                                pag_valor, cre_sucursal;
--   SeleccionaParaGridDetalleC   the lines of payment @cre_numero (the NRO of the list, for its receipt);
--   ActualizaFecha               moves the date due of credit @cre_numero to @cre_fecha (yyyyMMdd); @Motivo has no column.
CREATE PROCEDURE dbo.spCreditos2
    @cdgimnasio INT,
    @strTipoAccion VARCHAR(50),
    @cre_identifi VARCHAR(50) = '0',
    @pag_sucursal INT = 0,
    @cre_numero VARCHAR(50) = '0',
    @cre_valor_abono FLOAT = 0,
    @pag_valor FLOAT = 0,
    @pag_usuario VARCHAR(50) = '',
    @pag_sede INT = 0,
    @pag_forma_pago INT = 0,
    @cre_fecha VARCHAR(20) = NULL,
    @Motivo VARCHAR(500) = NULL,
    @cre_factura INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    IF @strTipoAccion = 'ClienteBusqueda'
        SELECT LTRIM(RTRIM(c.cli_identifi)) AS id,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
               ISNULL(c.cli_GrupoFamiliar, 0) AS Grupo, ISNULL(s.subg_charnombre, '') AS Subgrupo
        FROM dbo.gim_clientes c
        LEFT JOIN dbo.gim_subgrupos s ON s.cdgimnasio = c.cdgimnasio AND s.subg_intcodigo = c.cli_intcodigo_subgrupo
        WHERE c.cdgimnasio = @cdgimnasio AND (c.cli_identifi = @cre_identifi OR c.cli_identifiString = @cre_identifi);
    ELSE IF @strTipoAccion IN ('SeleccionaParaGrid', 'SelectToGridToRetireClient')
        SELECT cr.cre_numero AS CodPago, cr.cre_factura AS Factura, cr.cre_fkdia_codigo AS Resolucion, cr.cre_fecha AS FechaPago,
               ISNULL(cr.cre_valor, 0) AS ValorAPagar, ISNULL(cr.cre_valor_abono, 0) AS TotalAbonado,
               ISNULL(cr.cre_valor, 0) - ISNULL(cr.cre_valor_abono, 0) AS ValorResta, CAST(0 AS FLOAT) AS ValorAbono,
               cr.cre_sucursal
        FROM dbo.gim_creditos cr
        WHERE cr.cdgimnasio = @cdgimnasio AND cr.cre_sucursal = @pag_sucursal
          AND CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(50)) = @cre_identifi
          AND ISNULL(cr.cre_pagado, 0) = 0 AND ISNULL(cr.cre_anulado, 0) = 0
          AND (@strTipoAccion = 'SeleccionaParaGrid' OR ISNULL(@cre_factura, 0) = 0 OR cr.cre_factura = @cre_factura)
        ORDER BY cr.cre_fecha, cr.cre_numero;
    ELSE IF @strTipoAccion = 'SeleccionaParaGridPrincipal'
        SELECT DISTINCT p.Pag_numero AS NRO, CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(50)) AS Identificacion,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
               p.Pag_fecha, p.pag_valor, p.pag_sucursal AS cre_sucursal
        FROM dbo.gim_pago_creditos p
        JOIN dbo.gim_detalle_pago_credito d ON d.cdgimnasio = p.cdgimnasio AND d.det_pag_sede = p.pag_sucursal AND d.det_pag_num_pag = p.Pag_numero
        JOIN dbo.gim_creditos cr ON cr.cdgimnasio = d.cdgimnasio AND cr.cre_sucursal = d.det_pag_sede AND cr.cre_numero = d.det_pag_cre_num
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = cr.cdgimnasio AND c.cli_identifi = CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(50))
        WHERE p.cdgimnasio = @cdgimnasio AND p.pag_sucursal = @pag_sucursal
        ORDER BY p.Pag_numero DESC;
    ELSE IF @strTipoAccion = 'SeleccionaParaGridDetalleC'
        SELECT p.Pag_numero AS NRO, p.Pag_fecha, p.pag_valor, ISNULL(f.pag_descrip, '') AS FormaPago,
               CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(50)) AS Identificacion,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
               cr.cre_numero AS CodPago, cr.cre_factura AS Factura, ISNULL(cr.cre_valor, 0) AS ValorAPagar,
               ISNULL(d.det_pag_val_abo, 0) AS ValorAbono, ISNULL(d.det_pag_val_res, 0) AS ValorResta
        FROM dbo.gim_pago_creditos p
        JOIN dbo.gim_detalle_pago_credito d ON d.cdgimnasio = p.cdgimnasio AND d.det_pag_sede = p.pag_sucursal AND d.det_pag_num_pag = p.Pag_numero
        JOIN dbo.gim_creditos cr ON cr.cdgimnasio = d.cdgimnasio AND cr.cre_sucursal = d.det_pag_sede AND cr.cre_numero = d.det_pag_cre_num
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = cr.cdgimnasio AND c.cli_identifi = CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(50))
        LEFT JOIN dbo.gim_formas_pago f ON f.cdgimnasio = p.cdgimnasio AND f.pag_codigo = p.pag_forma_pago
        WHERE p.cdgimnasio = @cdgimnasio AND p.pag_sucursal = @pag_sucursal AND p.Pag_numero = CAST(@cre_numero AS INT)
        ORDER BY d.det_pag_numero;
    ELSE IF @strTipoAccion = 'ActualizaFecha'
    BEGIN
        UPDATE dbo.gim_creditos SET cre_fecha = CAST(@cre_fecha AS DATETIME), cre_modificado = 1, bool_modificado_replica = 1
        WHERE cdgimnasio = @cdgimnasio AND cre_sucursal = @pag_sucursal AND cre_numero = CAST(@cre_numero AS INT);
        SELECT cre_numero AS CodPago, cre_fecha AS FechaPago
        FROM dbo.gim_creditos
        WHERE cdgimnasio = @cdgimnasio AND cre_sucursal = @pag_sucursal AND cre_numero = CAST(@cre_numero AS INT);
    END
END
GO
