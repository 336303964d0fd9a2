-- dbo.spConsultaClienteGrupo: the client of the gym with this identification (cli_identifi or the alphanumeric
-- cli_identifiString), with its group, subgroup and the subgroup's discount (ClientesBll.ConsultaClienteGrupoSp and the
-- pages that read it: the clients, billing, courtesy and subscriber screens). Callers read identificacion,
-- nombre_cliente, grupof (the family group flag, compared with "True"), grupo, subgrupo, subgrupodescuento, Celular,
-- Direccion, telefono, grupoFamiliar, Acudiente, empresa and nitEmpresa (the client company); the main search
-- (listaClientesGenFiltroPrincipal) reads nombre, grupofamiliar and descuento as text, so those come as text too
-- (grupofamiliar "SI"/"NO", as the pages show the flag). ClientesBll adds Planvigente itself.
CREATE PROCEDURE dbo.spConsultaClienteGrupo
    @CC VARCHAR(50),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT LTRIM(RTRIM(c.cli_identifi)) AS identificacion,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre,
           ISNULL(c.cli_GrupoFamiliar, 0) AS grupof,
           CASE WHEN c.cli_GrupoFamiliar = 1 THEN 'SI' ELSE 'NO' END AS grupofamiliar,
           ISNULL(g.gim_descripcion_grupo, '') AS grupo,
           ISNULL(s.subg_charnombre, '') AS subgrupo,
           ISNULL(s.subg_decdescuento, 0) AS subgrupodescuento,
           CAST(ISNULL(s.subg_decdescuento, 0) AS VARCHAR(20)) AS descuento,
           ISNULL(c.cli_celular, '') AS Celular,
           ISNULL(c.cli_direccio, '') AS Direccion,
           ISNULL(c.cli_telefono, '') AS telefono,
           ISNULL(c.cli_acudiente, '') AS Acudiente,
           ISNULL(e.emprcli_strNombre, '') AS empresa,
           ISNULL(c.cli_empresasclientes, '') AS nitEmpresa
    FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_subgrupos s ON s.cdgimnasio = c.cdgimnasio AND s.subg_intcodigo = c.cli_intcodigo_subgrupo
    LEFT JOIN dbo.gim_empresasclientes e ON e.cdgimnasio = c.cdgimnasio AND e.emprcli_strNit = c.cli_empresasclientes
    WHERE c.cdgimnasio = @cdgimnasio
      AND (c.cli_identifi = @CC OR c.cli_identifiString = @CC);
END
GO
