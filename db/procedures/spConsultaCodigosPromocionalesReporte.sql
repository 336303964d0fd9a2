-- dbo.spConsultaCodigosPromocionalesReporte: the promotional codes clients used on their purchases
-- (tblClientesXCodigopromocional) between @fechaInicio and @fechaFin (days), of the code type @tipoCodigo (1 agreement,
-- 2 referral, as the online purchase pages save them; 0: all), branch @sucursal (0: all), code text @codigo ('' or '0':
-- all) and the client's seller @ddlcomercialEmpleado (gim_clientes.cli_comercial; '', '0', 'TODOS': any), with the
-- client's name and contact and the branch. Caller: ClientesXCodigosPromocionalesBll
-- .GetByTipoCodigoSucursalFechasCodigoGimnasio2 (Informes/InfCodigosPromocionales).
CREATE PROCEDURE dbo.spConsultaCodigosPromocionalesReporte
    @cdgimnasio INT,
    @tipoCodigo INT = 0,
    @sucursal INT = 0,
    @fechaInicio DATETIME,
    @fechaFin DATETIME,
    @codigo VARCHAR(100) = '',
    @ddlcomercialEmpleado VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT x.ClientesXCodigopromocionalID AS clientesXCodigopromocionalID, x.IdentificacionCliente AS identificacionCliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS nombreCliente,
           c.cli_celular AS celular, c.cli_mail AS email, x.FKCodigopromocionalID AS fKCodigopromocionalID,
           CASE x.FKCodigopromocionalID WHEN 1 THEN 'CONVENIO' WHEN 2 THEN 'REFERIDO' ELSE CAST(x.FKCodigopromocionalID AS VARCHAR(10)) END AS nombreCodigoPromocional,
           x.DescripcionCodigo AS descripcionCodigo, x.FechaCreacion AS fechaCreacion, x.intNumeroFactura AS numeroFact,
           x.intSucursal AS idSucursal, ISNULL(s.suc_strNombre, '') AS sucursal, x.intEmpresa AS cdgimnasio
    FROM dbo.tblClientesXCodigopromocional x
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = x.intEmpresa AND c.cli_identifi = x.IdentificacionCliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = x.intEmpresa AND s.suc_intpkIdentificacion = x.intSucursal
    WHERE x.intEmpresa = @cdgimnasio
      AND CAST(x.FechaCreacion AS DATE) BETWEEN CAST(@fechaInicio AS DATE) AND CAST(@fechaFin AS DATE)
      AND (ISNULL(@tipoCodigo, 0) = 0 OR x.FKCodigopromocionalID = @tipoCodigo)
      AND (ISNULL(@sucursal, 0) = 0 OR x.intSucursal = @sucursal)
      AND (ISNULL(@codigo, '') IN ('', '0') OR x.DescripcionCodigo = @codigo)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('', '0', 'TODOS') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY x.FechaCreacion DESC;
END
GO
