-- dbo.spCortesiasMigracionWeb: the courtesies (gim_planes_usuario_especiales) of a branch bought between two dates, for
-- the courtesy lists of Empleado/Informacion/Cortesias and Cortesias2 (listFacturasFecha; the page sends the whole table
-- to its grid as JSON). @fechadesde / @fechahasta come as 'yyyy/MM/dd' text and take whole days; @filtro, the type the
-- page's form sends (NULL when blank), narrows the rows to the client's identification or name containing it. Each row:
-- the courtesy's columns, the client's name and the plan's description.
CREATE PROCEDURE dbo.spCortesiasMigracionWeb
    @cdgimnasio INT,
    @filtro VARCHAR(100) = NULL,
    @plusu_sucursal INT,
    @fechadesde VARCHAR(10),
    @fechahasta VARCHAR(10)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @desde DATETIME, @hasta DATETIME;
    SET @desde = CONVERT(DATETIME, REPLACE(@fechadesde, '/', '-'));
    SET @hasta = DATEADD(DAY, 1, CONVERT(DATETIME, REPLACE(@fechahasta, '/', '-')));

    SELECT e.*,
           LTRIM(RTRIM(COALESCE(c.cli_nombres, '') + ' ' + COALESCE(c.cli_primer_apellido, '') + ' ' + COALESCE(c.cli_segundo_apellido, ''))) AS NombreCliente,
           p.pla_descripc AS NombrePlan
    FROM dbo.gim_planes_usuario_especiales e
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = e.cdgimnasio AND c.cli_identifi = e.plusu_identifi_cliente
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = e.cdgimnasio AND p.pla_codigo = e.plusu_codigo_plan
    WHERE e.cdgimnasio = @cdgimnasio AND e.plusu_sucursal = @plusu_sucursal
      AND e.plusu_fecha_compra >= @desde AND e.plusu_fecha_compra < @hasta
      AND (@filtro IS NULL OR e.plusu_identifi_cliente LIKE '%' + @filtro + '%'
           OR c.cli_nombres + ' ' + COALESCE(c.cli_primer_apellido, '') LIKE '%' + @filtro + '%')
    ORDER BY e.plusu_fecha_compra DESC, e.plusu_numero_fact DESC;
END
GO
