-- dbo.spZonas: the access zones of a gym (dbo.tbl_Maestro_Zonas) for ZonaBll (Empleado/Configuracion/Zonas web
-- methods GetZonas, GetZonasActivas, GetZonasPlanesNuevo). @action GetZonas lists every zone, GetZonasActivas the
-- active ones, GetZonasPlanesNuevo the active ones of @branchId (the zones a new plan of that branch may name).
-- Columns named as eZonas.objZonas's properties (ConvertDataTableToList maps them by name), with the branch name.
CREATE PROCEDURE dbo.spZonas
    @gymId INT,
    @branchId INT = NULL,
    @action VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT z.id, z.codigo_string AS zonalId, z.intSucursal AS branchId, z.Terminales AS idterminal,
           z.nombre_zona AS name, z.descripcion, ISNULL(z.bitEstado, 0) AS state, s.suc_strNombre AS NombreSucursal
    FROM dbo.tbl_Maestro_Zonas z
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = z.intSucursal AND s.cdgimnasio = z.cdgimnasio
    WHERE z.cdgimnasio = @gymId
      AND (@action = 'GetZonas'
           OR (@action = 'GetZonasActivas' AND z.bitEstado = 1)
           OR (@action = 'GetZonasPlanesNuevo' AND z.bitEstado = 1 AND z.intSucursal = @branchId))
    ORDER BY z.nombre_zona;
END
GO
