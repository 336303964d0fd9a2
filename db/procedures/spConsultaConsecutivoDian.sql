-- dbo.spConsultaConsecutivoDian: the last invoice number each branch issued under a resolution, beside the resolution's
-- numbers, to check an edit of the resolution against what was invoiced (callers: DianBll validateDataDian and
-- Empleado/Administracion/Dian, with @cdgimnasio and @plusu_fkdia_codigo; SucursalesBll TablaConsecutivoDian, read by
-- Empleado/Maestros/sucursales and SucursalesNew ConsultarConsetivoDian, also with @plusu_sucursal, "0" for every
-- branch). One row a branch with invoices of resolution @plusu_fkdia_codigo (gim_planes_usuario.plusu_fkdia_codigo):
-- factura (its highest plusu_numero_fact), SUCURSAL (the branch's name), and the resolution's actual
-- (dia_numero_actual), inicio (dia_numero_inicio), desde (dia_desde_numero) and hasta (dia_hasta_numero).
CREATE PROCEDURE dbo.spConsultaConsecutivoDian
    @cdgimnasio INT,
    @plusu_fkdia_codigo INT,
    @plusu_sucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT MAX(P.plusu_numero_fact) AS factura, S.suc_strNombre AS SUCURSAL,
           D.dia_numero_actual AS actual, D.dia_numero_inicio AS inicio, D.dia_desde_numero AS desde, D.dia_hasta_numero AS hasta
    FROM dbo.gim_planes_usuario P
    INNER JOIN dbo.gim_dian D ON D.dia_codigo = P.plusu_fkdia_codigo AND D.cdgimnasio = P.cdgimnasio
    LEFT JOIN dbo.gim_sucursales S ON S.suc_intpkIdentificacion = P.plusu_sucursal AND S.cdgimnasio = P.cdgimnasio
    WHERE P.cdgimnasio = @cdgimnasio AND P.plusu_fkdia_codigo = @plusu_fkdia_codigo
      AND (ISNULL(@plusu_sucursal, 0) = 0 OR P.plusu_sucursal = @plusu_sucursal)
    GROUP BY S.suc_strNombre, D.dia_numero_actual, D.dia_numero_inicio, D.dia_desde_numero, D.dia_hasta_numero;
END
GO
