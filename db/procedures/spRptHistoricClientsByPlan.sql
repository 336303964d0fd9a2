-- dbo.spRptHistoricClientsByPlan: the invoices of the clients who have none current today ("clients with plans before
-- today and no return"), sold by the employees from @strUsuarioInicial to @strUsuarioFinal (as text), of one branch
-- or all (0), annulled ones included (plusu_est_anulada, plusu_fecha_anulada); TipoFactura 'FACTURA'. Caller:
-- InformeBll.GetHistoricClientsByPlan (Informes/Movement/HistoricClientsPlans).
CREATE PROCEDURE dbo.spRptHistoricClientsByPlan
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20)
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_numero_fact, pu.plusu_fecha_compra, pu.plusu_identifi_cliente, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, pu.plusu_fecha_vcto, pu.plusu_fecha_inicio,
           p.pla_descripc, pu.plusu_fecha_anulada, p.pla_tipo, pu.plusu_est_anulada, 'FACTURA' AS TipoFactura, pu.plusu_sucursal,
           s.suc_strNombre AS Sucursal, cp.strClasificacionPlan, pu.plusu_codigo_plan
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clasificacion_plan cp ON cp.cdgimnasio = p.cdgimnasio AND cp.intpkClasificacionPlan = p.pla_intfkClasificacion
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND pu.plusu_usuario BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(pu.plusu_fecha_vcto AS DATE) < CAST(GETDATE() AS DATE)
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_planes_usuario a
                      WHERE a.cdgimnasio = pu.cdgimnasio AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente
                        AND ISNULL(a.plusu_est_anulada, 0) = 0 AND CAST(a.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE))
    ORDER BY Nombre, pu.plusu_fecha_compra;
END
GO
