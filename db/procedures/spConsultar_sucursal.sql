-- dbo.spConsultar_sucursal: the branches of the company (gym NIT) @gim_nit (SalonesBll.consultar_sucursales, mapped as
-- AbstractEntityDataContext.spConsultar_sucursal; result spConsultar_sucursalResult: suc_intpkIdentificacion,
-- suc_strNombre), active ones, by name.
CREATE PROCEDURE dbo.spConsultar_sucursal
    @gim_nit VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT s.suc_intpkIdentificacion, s.suc_strNombre
    FROM dbo.gim_sucursales s
    WHERE s.suc_strfkGimnasioNit = @gim_nit AND ISNULL(s.suc_bitActiva, 1) = 1
    ORDER BY s.suc_strNombre;
END
GO
