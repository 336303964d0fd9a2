-- dbo.spGetDataBlackList: the gym's black list (gim_listanegra) for Empleado/Administracion/ListaNegra
-- (blackListBLL.getDataBlackList, mapped by column name onto gim_listanegra). The caller sends @listneg_floatId (as
-- text), @listneg_strNombre and @listneg_strEmail only when the search form has them: each one sent filters (the id
-- exactly, name and e-mail by containment).
CREATE PROCEDURE dbo.spGetDataBlackList
    @cdgimnasio INT,
    @listneg_floatId VARCHAR(50) = NULL,
    @listneg_strNombre VARCHAR(200) = NULL,
    @listneg_strEmail VARCHAR(200) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT l.*
    FROM dbo.gim_listanegra l
    WHERE l.cdgimnasio = @cdgimnasio
      AND (@listneg_floatId IS NULL OR l.listneg_floatId = CAST(@listneg_floatId AS FLOAT))
      AND (@listneg_strNombre IS NULL OR l.listneg_strNombre LIKE '%' + @listneg_strNombre + '%')
      AND (@listneg_strEmail IS NULL OR l.listneg_strEmail LIKE '%' + @listneg_strEmail + '%')
    ORDER BY l.listneg_strNombre;
END
GO
