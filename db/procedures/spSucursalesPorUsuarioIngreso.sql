-- dbo.spSucursalesPorUsuarioIngreso: the branches a staff user may enter (dbo.User_Branches_Entry: id_gym, id_user
-- = the employee's identification, id_branch, state) for SucursalesIngresoUsrBll.TablaSucursalIngresoUsuario.
-- @Tipo as its callers send it:
--   Sucursales                  every branch of the gym (ID, DESCRIPCION; Empleado/Seguridad Users relates each to
--                               the user: INGRESA, whether the user may enter it)
--   Insert                      relates branch @idsucursal to @usuario with @State, and returns the row
--   SucursalesIngreso           the active branches the user may enter (ID, DESCRIPCION), of company @Nit when
--                               given (Principal/Default branch choice, Modulo/Gestion_Interfaces)
--   EmpresaSucursal             the companies of those branches (ID = the company's NIT, DESCRIPCION)
--   CiudadesSucursales          the cities of those branches (CIUDEP = city-department, DESCRIPCION), as
--                               CiudadesBll.GetDropDownListInfo gives them to users without restriction
--   CiudadesSucursalesSeleccion those branches of city @idciudad of department @iddepartamento
CREATE PROCEDURE dbo.spSucursalesPorUsuarioIngreso
    @cdgimnasio INT,
    @usuario NVARCHAR(100),
    @Tipo VARCHAR(50),
    @Nit VARCHAR(50) = '',
    @idsucursal INT = 0,
    @idciudad INT = 0,
    @iddepartamento INT = 0,
    @State BIT = 0
AS
BEGIN
    SET NOCOUNT ON;
    IF @Tipo = 'Sucursales'
    BEGIN
        SELECT s.suc_intpkIdentificacion AS ID, s.suc_strNombre AS DESCRIPCION,
               CAST(CASE WHEN EXISTS (SELECT 1 FROM dbo.User_Branches_Entry u WHERE u.id_gym = s.cdgimnasio
                   AND u.id_branch = s.suc_intpkIdentificacion AND u.id_user = LTRIM(RTRIM(@usuario)) AND u.state = 1)
                   THEN 1 ELSE 0 END AS BIT) AS INGRESA
        FROM dbo.gim_sucursales s
        WHERE s.cdgimnasio = @cdgimnasio
        ORDER BY s.suc_strNombre;
    END
    ELSE IF @Tipo = 'Insert'
    BEGIN
        INSERT INTO dbo.User_Branches_Entry (id_branch, id_gym, id_user, state)
        VALUES (@idsucursal, @cdgimnasio, LTRIM(RTRIM(@usuario)), @State);
        SELECT u.id, u.id_branch AS ID, u.id_gym, u.id_user, u.state
        FROM dbo.User_Branches_Entry u
        WHERE u.id = CAST(SCOPE_IDENTITY() AS INT);
    END
    ELSE IF @Tipo = 'EmpresaSucursal'
    BEGIN
        SELECT DISTINCT s.suc_strfkGimnasioNit AS ID, ISNULL(e.gim_nombre_gimnasio, s.suc_strfkGimnasioNit) AS DESCRIPCION
        FROM dbo.User_Branches_Entry u
        INNER JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = u.id_branch AND s.cdgimnasio = u.id_gym
        LEFT JOIN dbo.gim_empresas e ON e.gim_nit = s.suc_strfkGimnasioNit
        WHERE u.id_gym = @cdgimnasio AND u.id_user = LTRIM(RTRIM(@usuario)) AND u.state = 1 AND s.suc_bitActiva = 1;
    END
    ELSE IF @Tipo = 'CiudadesSucursales'
    BEGIN
        SELECT DISTINCT CAST(c.ciu_codigo AS VARCHAR(20)) + '-' + CAST(c.ciu_codigo_departam AS VARCHAR(20)) AS CIUDEP,
               c.ciu_nombre AS DESCRIPCION
        FROM dbo.User_Branches_Entry u
        INNER JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = u.id_branch AND s.cdgimnasio = u.id_gym
        INNER JOIN dbo.gim_ciudades c ON c.cdgimnasio = s.cdgimnasio AND c.ciu_codigo = s.suc_Ciudad
            AND c.ciu_codigo_departam = s.suc_Departamento
        WHERE u.id_gym = @cdgimnasio AND u.id_user = LTRIM(RTRIM(@usuario)) AND u.state = 1 AND s.suc_bitActiva = 1;
    END
    ELSE
    BEGIN
        SELECT s.suc_intpkIdentificacion AS ID, s.suc_strNombre AS DESCRIPCION
        FROM dbo.User_Branches_Entry u
        INNER JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = u.id_branch AND s.cdgimnasio = u.id_gym
        WHERE u.id_gym = @cdgimnasio AND u.id_user = LTRIM(RTRIM(@usuario)) AND u.state = 1 AND s.suc_bitActiva = 1
          AND ((@Tipo = 'SucursalesIngreso' AND (ISNULL(@Nit, '') = '' OR s.suc_strfkGimnasioNit = @Nit))
               OR (@Tipo = 'CiudadesSucursalesSeleccion' AND s.suc_Ciudad = @idciudad AND s.suc_Departamento = @iddepartamento))
        ORDER BY s.suc_strNombre;
    END
END
GO
