-- dbo.spClientesActualizaIdentificacion: changes a client's identification from @strIdentificacionVieja to
-- @strIdentificacionNueva in gym @cdgimnasio (ClientesBll.CambioIdentificacionClientesp; Empleado/Modulo/Clientes,
-- Empleado/Maestros/Clientes acciones). Its callers take any row it returns as the reason it refused (first column),
-- and no row as done: refused when no client has the old identification or one already has the new one. The client,
-- its plans, fingerprints and credits take the new identification, and the change is recorded in
-- gim_cambio_id (branch @cambio_sucursal, employee @cambio_usuario, numeric identifications only, as its columns are).
CREATE PROCEDURE dbo.spClientesActualizaIdentificacion
    @strIdentificacionNueva VARCHAR(15),
    @strIdentificacionVieja VARCHAR(15),
    @cambio_fecha_cambio DATETIME,
    @cambio_sucursal INT,
    @cdgimnasio INT,
    @cambio_usuario VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;
    IF NOT EXISTS (SELECT 1 FROM dbo.gim_clientes WHERE cdgimnasio = @cdgimnasio AND cli_identifi = @strIdentificacionVieja)
    BEGIN
        SELECT 'No existe un cliente con la identificación ' + @strIdentificacionVieja AS Mensaje;
        RETURN;
    END
    IF EXISTS (SELECT 1 FROM dbo.gim_clientes WHERE cdgimnasio = @cdgimnasio AND cli_identifi = @strIdentificacionNueva)
    BEGIN
        SELECT 'Ya existe un cliente con la identificación ' + @strIdentificacionNueva AS Mensaje;
        RETURN;
    END

    UPDATE dbo.gim_clientes SET cli_identifiString = @strIdentificacionNueva
    WHERE cdgimnasio = @cdgimnasio AND cli_identifi = @strIdentificacionVieja AND cli_identifiString IS NOT NULL;
    UPDATE dbo.gim_clientes SET cli_identifi = @strIdentificacionNueva
    WHERE cdgimnasio = @cdgimnasio AND cli_identifi = @strIdentificacionVieja;
    UPDATE dbo.gim_planes_usuario SET plusu_identifi_cliente = @strIdentificacionNueva
    WHERE cdgimnasio = @cdgimnasio AND plusu_identifi_cliente = @strIdentificacionVieja;
    UPDATE dbo.gim_huellas SET hue_identifi = @strIdentificacionNueva
    WHERE cdgimnasio = @cdgimnasio AND hue_identifi = @strIdentificacionVieja;
    UPDATE dbo.gim_creditos SET cre_identifi = @strIdentificacionNueva
    WHERE cdgimnasio = @cdgimnasio AND cre_identifi = @strIdentificacionVieja;

    IF ISNUMERIC(@strIdentificacionVieja) = 1 AND ISNUMERIC(@strIdentificacionNueva) = 1
        INSERT INTO dbo.gim_cambio_id (cambio_cons, cambio_id_anterior, cambio_id_actual, cambio_fecha_cambio, cambio_sucursal,
            cambio_usuario, cambio_modificado, bool_modificado_replica, cdgimnasio, bits_replica)
        SELECT ISNULL(MAX(cambio_cons), 0) + 1, CAST(@strIdentificacionVieja AS FLOAT), CAST(@strIdentificacionNueva AS FLOAT),
            @cambio_fecha_cambio, @cambio_sucursal,
            CASE WHEN ISNUMERIC(@cambio_usuario) = 1 THEN CAST(@cambio_usuario AS FLOAT) ELSE NULL END, 1, 1, @cdgimnasio,
            '111111111111111111111111111111'
        FROM dbo.gim_cambio_id WHERE cdgimnasio = @cdgimnasio;
END
GO
