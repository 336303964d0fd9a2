-- dbo.vw_consultaclientemigracionnetaweb: mapped by vw_consultaclientemigracionnetaweb (001_NorriVoCore/src/DAL/vw_consultaclientemigracionnetaweb.designer.cs)
-- Client data with the names behind its codes, as the migration export reads it.
CREATE VIEW [dbo].[vw_consultaclientemigracionnetaweb]
AS
SELECT
    c.cli_identifi AS [Documento],
    ISNULL(b.bar_descripcion, '') AS [Barrio],
    ISNULL(sx.sex_nombre, '') AS [Sexo],
    c.cli_direccio AS [Dirección],
    c.cli_mail AS [Correo],
    ISNULL(c.cli_universidad, '') AS [Universidad],
    ISNULL(c.cli_eps, '') AS [Eps],
    ISNULL(pr.pro_descripc, '') AS [Profesión],
    ISNULL(g.gim_descripcion_grupo, '') AS [Grupo],
    ISNULL(sg.subg_charnombre, '') AS [Subgrupo],
    ISNULL(hb.hob_nombre, '') AS [Hobbie],
    s.suc_strNombre AS [Sucursal],
    ISNULL(c.cli_strIdReferido, 0) AS [Referido],
    ISNULL(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''), '') AS [Comercial],
    ISNULL(c.cli_intLocker, 0) AS [Locker]
FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_barrios b ON b.bar_codigo = c.cli_barrio AND b.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_sexos sx ON sx.sex_codigo = c.cli_sexo AND sx.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_profesiones pr ON pr.pro_codigo = c.cli_profesion AND pr.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_grupos g ON g.gim_codigo_grupo = c.cli_codigo_grupo AND g.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_subgrupos sg ON sg.subg_intcodigo = c.cli_intcodigo_subgrupo AND sg.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_hobbies hb ON hb.hob_codigo = c.cli_hob_codigo AND hb.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = c.cli_sucursal AND s.cdgimnasio = c.cdgimnasio
    LEFT JOIN dbo.gim_empleados e ON CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(15)) = e.emp_identifi AND e.cdgimnasio = c.cdgimnasio;
GO
