-- dbo.spEmpresas: the gym's companies (gim_empresas, the legal entities its branches invoice as) for the companies
-- pages (Modulo/Empresa, Informacion/Empresa) and the promotional codes campaign page, through
-- EmpresasBll.ConsultadeTablaSp with @tipofiltro "PARATABLA" (the only filter the callers send). They read NIT,
-- RAZON_SOCIAL, NOMBRE, CIUDAD and DEPARTAMENTO (names), DIRECCION, TELEFONOS, COD_BANCO and COD_REDEBAN.
CREATE PROCEDURE dbo.spEmpresas
    @tipofiltro VARCHAR(50),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT LTRIM(RTRIM(e.gim_nit)) AS NIT,
           ISNULL(e.gim_razon_social, '') AS RAZON_SOCIAL,
           ISNULL(e.gim_nombre_gimnasio, '') AS NOMBRE,
           ISNULL(c.ciu_nombre, '') AS CIUDAD,
           ISNULL(d.dep_nombre, '') AS DEPARTAMENTO,
           ISNULL(e.gim_direccion, '') AS DIRECCION,
           LTRIM(RTRIM(ISNULL(e.gim_telefono, '') + ' ' + ISNULL(e.gim_telefono2, ''))) AS TELEFONOS,
           ISNULL(e.gim_ban_codsuper, '') AS COD_BANCO,
           ISNULL(e.gim_codredeban, '') AS COD_REDEBAN
    FROM dbo.gim_empresas e
    LEFT JOIN dbo.gim_ciudades c ON c.cdgimnasio = e.cdgimnasio AND c.ciu_codigo = e.gim_ciudad
    LEFT JOIN dbo.gim_departamentos d ON d.cdgimnasio = e.cdgimnasio AND d.dep_codigo = e.gim_departamento
    WHERE e.cdgimnasio = @cdgimnasio
    ORDER BY e.gim_nombre_gimnasio;
END
GO
