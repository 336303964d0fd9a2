-- dbo.UspTransaccionestblAplicaciones: the central platform's applications (tblAplicaciones), for
-- MelleTiaControler.dAplicaciones as the roles page calls it: ListarTodos (the applications a chosen role is
-- named against, strNombre) and ListarAplicacionesPorEmpresaConPlanVigente (@intfkIdEmpresa: the applications
-- of the company's current plans, a plan being current as UspTransaccionestblEmpresas reads it; none while the
-- company has no plan).
CREATE PROCEDURE dbo.UspTransaccionestblAplicaciones
    @Operacion NVARCHAR(100),
    @intfkIdEmpresa INT = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @Hoy DATE;
    SET @Hoy = CAST(GETDATE() AS DATE);

    IF @Operacion = 'ListarTodos'
    BEGIN
        SELECT a.* FROM dbo.tblAplicaciones a ORDER BY a.strNombre;
    END
    ELSE IF @Operacion = 'ListarAplicacionesPorEmpresaConPlanVigente'
    BEGIN
        SELECT a.*
        FROM dbo.tblAplicaciones a
        WHERE EXISTS (SELECT 1 FROM dbo.tblDetallePlanes dp
                      WHERE dp.intfkIdAplicacion = a.intpkIdAplicacion
                        AND dp.intfkIdEmpresa = @intfkIdEmpresa
                        AND dp.intfkEstado <> 6
                        AND @Hoy BETWEEN CAST(dp.datFechaInicio AS DATE) AND CAST(dp.datFechaFin AS DATE))
        ORDER BY a.strNombre;
    END
END
GO
