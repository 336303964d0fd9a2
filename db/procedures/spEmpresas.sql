-- dbo.spEmpresas: the gym's invoicing companies (gim_empresas) for the tables of Empleado/Modulo/Empresa,
-- Empleado/Informacion/Empleado_Informacion_Empresa and CampaniaCodigoPromocionales (EmpresasBll.ConsultadeTablaSp,
-- @tipofiltro 'PARATABLA'). The callers read CIUDAD, NIT, RAZON_SOCIAL, NOMBRE, DEPARTAMENTO, DIRECCION, TELEFONOS,
-- COD_BANCO and COD_REDEBAN; city and department are the names of the gym's gim_ciudades / gim_departamentos codes.
CREATE PROCEDURE dbo.spEmpresas
    @tipofiltro VARCHAR(50),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    IF @tipofiltro = 'PARATABLA'
        SELECT e.gim_nit AS NIT, e.gim_razon_social AS RAZON_SOCIAL, e.gim_nombre_gimnasio AS NOMBRE,
               c.ciu_nombre AS CIUDAD, d.dep_nombre AS DEPARTAMENTO, e.gim_direccion AS DIRECCION,
               e.gim_telefono AS TELEFONOS, e.gim_ban_codsuper AS COD_BANCO, e.gim_codredeban AS COD_REDEBAN
        FROM dbo.gim_empresas e
        LEFT JOIN dbo.gim_ciudades c ON c.cdgimnasio = e.cdgimnasio AND c.ciu_codigo = e.gim_ciudad
        LEFT JOIN dbo.gim_departamentos d ON d.cdgimnasio = e.cdgimnasio AND d.dep_codigo = e.gim_departamento
        WHERE e.cdgimnasio = @cdgimnasio
        ORDER BY e.gim_razon_social;
END
GO
