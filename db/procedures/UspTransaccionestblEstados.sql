-- dbo.UspTransaccionestblEstados: the states of one table of the central platform (MelleTiaControler.dEstados
-- ListarPorTabla @strNombreTabla; the role and user pages bind intpkIdEstado / strEstado).
CREATE PROCEDURE dbo.UspTransaccionestblEstados
    @Operacion NVARCHAR(100),
    @strNombreTabla NVARCHAR(100) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF @Operacion = 'ListarPorTabla'
        SELECT intpkIdEstado, strNombreTabla, strEstado
        FROM dbo.tblEstados
        WHERE strNombreTabla = @strNombreTabla
        ORDER BY intpkIdEstado;
END
GO
