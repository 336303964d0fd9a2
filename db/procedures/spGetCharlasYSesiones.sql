-- dbo.spGetCharlasYSesiones: a page of a gym's virtual academy talks or sessions, for a client (CharlasYSesionesBll
-- GetByFiltersAPI, which reads Id, cdgimnasio, Tipo, Nombre, Descripcion, Duracion, LinkRecurso, FechaCreacion, Orden,
-- Estado, Visto and foto). The active rows of type @tipo (every type when empty) in their order, page @PageNumber
-- (from 1; sent as text) of @RowsOfPage rows; Visto tells whether client @idCliente marked the row seen
-- (CharlasYSesionesVistas).
CREATE PROCEDURE dbo.spGetCharlasYSesiones
    @PageNumber VARCHAR(10),
    @RowsOfPage INT,
    @cdgimnasio INT,
    @tipo NVARCHAR(100) = NULL,
    @idCliente NVARCHAR(100) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @pagina INT = CASE WHEN ISNULL(@PageNumber, '') = '' THEN 1 ELSE CONVERT(INT, @PageNumber) END;
    IF @pagina < 1 SET @pagina = 1;

    SELECT C.Id, C.cdgimnasio, C.Tipo, C.Nombre, C.Descripcion, ISNULL(C.Duracion, 0) AS Duracion, C.LinkRecurso, C.FechaCreacion,
           ISNULL(C.Orden, 0) AS Orden, ISNULL(C.Estado, 0) AS Estado,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.CharlasYSesionesVistas V
                                   WHERE V.cdgimnasio = C.cdgimnasio AND V.IdCharlasYSesiones = C.Id AND V.IdCliente = @idCliente AND V.Visto = 1)
                     THEN 1 ELSE 0 END AS BIT) AS Visto,
           C.Foto AS foto
    FROM dbo.CharlasYSesiones C
    WHERE C.cdgimnasio = @cdgimnasio
      AND C.Estado = 1
      AND (ISNULL(@tipo, '') = '' OR C.Tipo = @tipo)
    ORDER BY C.Orden, C.Id
    OFFSET (@pagina - 1) * @RowsOfPage ROWS FETCH NEXT @RowsOfPage ROWS ONLY;
END
GO
