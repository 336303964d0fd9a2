-- dbo.spCobrosAdicionales: the gym's additional charges (gim_cobros_adicionales) for the additional charges pages
-- (Informacion/CobrosAdicionales, CobrosAdicionales2) and the plans page (Planes2), which hand the rows to the page
-- as JSON, and CobrosAdicionalesBll ("all the columns of gim_cobros_adicionales"). Actions (@strTipoAccion):
--   SeleccionarTodo         the charges of the branch (@intSucursal; 0 all), narrowed by code (@codigoCobro) and by
--                           description (@descripcionCobro, contained) when given;
--   SeleccionarParaDetalle  the charge @nro_cobro.
CREATE PROCEDURE dbo.spCobrosAdicionales
    @cdgimnasio INT,
    @strTipoAccion VARCHAR(50),
    @intSucursal INT = 0,
    @codigoCobro VARCHAR(50) = '',
    @descripcionCobro VARCHAR(500) = '',
    @nro_cobro INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    IF @strTipoAccion = 'SeleccionarParaDetalle'
        SELECT * FROM dbo.gim_cobros_adicionales
        WHERE cdgimnasio = @cdgimnasio AND nro_cobro = @nro_cobro;
    ELSE
        SELECT * FROM dbo.gim_cobros_adicionales
        WHERE cdgimnasio = @cdgimnasio
          AND (ISNULL(@intSucursal, 0) = 0 OR cobro_adi_sucursal = @intSucursal)
          AND (ISNULL(@codigoCobro, '') = '' OR CAST(nro_cobro AS VARCHAR(20)) = @codigoCobro)
          AND (ISNULL(@descripcionCobro, '') = '' OR detalle_cobro LIKE '%' + @descripcionCobro + '%')
        ORDER BY nro_cobro;
END
GO
