-- dbo.spMaestroInterfacesContables: the parameters of a gym's accounting interface (InterfacesContablesBll.getParametros;
-- caller: Empleado/Modulo/Gestion_Interfaces, getDescargarDetalle). The file writers read them by position, the name
-- in the first column and the value in the second (TIPO_DE_COMPROBANTE, CUENTA_CONTABLE_IVA, CENTRO_DE_COSTOS,
-- TIPO_DEBITO_O_CREDITO, FECHA_VTO_DOC_CRUCE, CODIGO_BODEGA, TIPO_DE_CLIENTE, SUCURSAL, ESTADO for "01"), so the rows
-- come in the order they were numbered (MaestroInterfacesContablesID).
CREATE PROCEDURE dbo.spMaestroInterfacesContables
    @codProveedor VARCHAR(10),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT M.Parametro, M.ValorParametro
    FROM dbo.gim_MaestroInterfacesContables M
    WHERE M.cdgimnasio = @cdgimnasio AND M.CodigoInterfacesContable = @codProveedor
    ORDER BY M.MaestroInterfacesContablesID;
END
GO
