-- dbo.spActualizarModificadoNetToWebConDataTable: the gym's desktop system confirms the sign-up steps it took from the
-- web (PasosRegistroBll.listaPasosRegistroModificarEstado, WSComunicaNetVigente.InsertarModificarRetornarResultado-
-- PasosRegistroWEBtoNET): each step of @dtPasos (user and step number, as the code's single-step
-- spActualizarModificadoNetToWeb mapping takes them) is no longer marked as changed on the web.
CREATE TYPE dbo.PasosModificar AS TABLE (
    usuario VARCHAR(50),
    numeroPaso INT
);
GO
CREATE PROCEDURE dbo.spActualizarModificadoNetToWebConDataTable
    @dtPasos dbo.PasosModificar READONLY,
    @idGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    UPDATE dbo.gim_Pasos_Registro
    SET pr_modificado = 0
    WHERE cdgimnasio = @idGimnasio
      AND EXISTS (SELECT 1 FROM @dtPasos p
                  WHERE p.usuario = gim_Pasos_Registro.pr_str_Usuario AND p.numeroPaso = gim_Pasos_Registro.pr_int_Numero_Paso);
END
GO
