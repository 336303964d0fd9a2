-- dbo.listarPasosRegistroWeb: the online sign-up steps recorded for the users of gym @idGimnasio (gim_Pasos_Registro;
-- PasosRegistroBll.listaPasosRegistro for WebServices/WSComunicaNetVigente, mapped as
-- AbstractEntityDataContext.listarPasosRegistroWeb with listarPasosRegistroWebResult's columns).
CREATE PROCEDURE dbo.listarPasosRegistroWeb
    @idGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;
    SELECT pr_str_Usuario, pr_int_Numero_Paso, pr_str_URL, pr_Fecha, pr_modificado, cdgimnasio, bits_replica
    FROM dbo.gim_Pasos_Registro
    WHERE cdgimnasio = @idGimnasio
    ORDER BY pr_str_Usuario, pr_int_Numero_Paso;
END
GO
