-- dbo.spRptFacturasPorPlanPorGrupo: the gym's invoices bought between two days, of the plans from @intPlanInicial
-- to @intPlanFinal, of one branch or all (0), not annulled, with the client's group and subgroup and the client
-- company. @bitsolonuevos: only the client's first invoice of the gym; @bitsolorenova: only invoices of clients
-- with an earlier one. Caller: InformeBll.InformePorPlanPorGrupo (vistaFacturaporTurno, tipo 2), read through
-- spRptFacturasPorPlanPorGrupoResult (plusu_descuento INT, gim_descripcion_grupo never NULL).
CREATE PROCEDURE dbo.spRptFacturasPorPlanPorGrupo
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intPlanInicial INT,
    @intPlanFinal INT,
    @bitsolonuevos BIT,
    @bitsolorenova BIT,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT p.pla_descripc, p.pla_valor, pu.plusu_numero_fact, pu.plusu_fecha_compra, pu.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           CAST(ISNULL(pu.plusu_descuento, 0) AS INT) AS plusu_descuento, pu.plusu_valor_iva, pu.plusu_valor AS Valor,
           ISNULL(g.gim_descripcion_grupo, '') AS gim_descripcion_grupo, s.suc_strNombre, sg.subg_charnombre,
           pu.plusu_empresasclientes, ec.emprcli_strNombre AS EmpresaCliente
    FROM dbo.gim_planes_usuario pu
    INNER JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_grupos g ON g.cdgimnasio = c.cdgimnasio AND g.gim_codigo_grupo = c.cli_codigo_grupo
    LEFT JOIN dbo.gim_subgrupos sg ON sg.cdgimnasio = c.cdgimnasio AND sg.subg_intcodigo = c.cli_intcodigo_subgrupo
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_empresasclientes ec ON ec.cdgimnasio = pu.cdgimnasio AND ec.emprcli_strNit = pu.plusu_empresasclientes
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND pu.plusu_codigo_plan BETWEEN @intPlanInicial AND @intPlanFinal
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (ISNULL(@bitsolonuevos, 0) = 0 OR NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario a
            WHERE a.cdgimnasio = pu.cdgimnasio AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente AND a.plusu_fecha_compra < pu.plusu_fecha_compra))
      AND (ISNULL(@bitsolorenova, 0) = 0 OR EXISTS (SELECT 1 FROM dbo.gim_planes_usuario a
            WHERE a.cdgimnasio = pu.cdgimnasio AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente AND a.plusu_fecha_compra < pu.plusu_fecha_compra))
    ORDER BY p.pla_descripc, pu.plusu_fecha_compra;
END
GO
