-- dbo.spConsultaClienteGrupo: the client @CC of the gym with its group and subgroup (ClientesBll.ConsultarClienteGruposSp
-- and ConsultarClienteGruposSp2 for the clients, invoice and subscriber pages; Empleado/Informacion/
-- Empleado_Informacion_Facturacion). Columns as they read them: identificacion, nombre_cliente, grupof (family
-- group flag), grupo (gim_grupos), subgrupo and subgrupodescuento (gim_subgrupos), empresa and nitEmpresa (the
-- client's company, gim_empresasclientes).
CREATE PROCEDURE dbo.spConsultaClienteGrupo
    @CC VARCHAR(50),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT c.cli_identifi AS identificacion,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombre_cliente,
           ISNULL(c.cli_GrupoFamiliar, 0) AS grupof, g.gim_descripcion_grupo AS grupo, s.subg_charnombre AS subgrupo,
           ISNULL(s.subg_decdescuento, 0) AS subgrupodescuento, e.emprcli_strNombre AS empresa, c.cli_empresasclientes AS nitEmpresa
    FROM dbo.gim_clientes c
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_subgrupos s ON s.cdgimnasio = c.cdgimnasio AND s.subg_intcodigo = c.cli_intcodigo_subgrupo
    LEFT JOIN dbo.gim_empresasclientes e ON e.cdgimnasio = c.cdgimnasio AND e.emprcli_strNit = c.cli_empresasclientes
    WHERE c.cdgimnasio = @cdgimnasio AND LTRIM(RTRIM(c.cli_identifi)) = LTRIM(RTRIM(@CC));
END
GO
