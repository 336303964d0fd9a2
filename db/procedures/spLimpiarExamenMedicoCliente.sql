-- dbo.spLimpiarExamenMedicoCliente: clears a patient's physical examination of an appointment (AbstractEntityDataContext
-- function returning int; caller: ConsultaBll.limpiarConsulta, keyed by patient, employee and appointment date). Deletes
-- the tblConsulta rows of patient @strIdentificacionPaciente with employee @strIdentificacionEmpleadoAS on the day of
-- @datFechaCita, with the rows that hang from them (tblExamenFisico, tblConsultaXArticulaciones,
-- tblConsultaXGrupoMuscularXRetracciones, tblConsultaXSegmentosXVistas); returns the number of consultations deleted.
CREATE PROCEDURE dbo.spLimpiarExamenMedicoCliente
    @strIdentificacionPaciente VARCHAR(MAX),
    @strIdentificacionEmpleadoAS VARCHAR(MAX),
    @datFechaCita DATE
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @consultas TABLE (id INT);
    INSERT INTO @consultas (id)
    SELECT C.intPkConsulta FROM dbo.tblConsulta C
    WHERE C.strIdentificacionPaciente = @strIdentificacionPaciente AND C.strIdentificacionEmpleado = @strIdentificacionEmpleadoAS
      AND CAST(C.datFechaCita AS DATE) = @datFechaCita;

    DELETE FROM dbo.tblExamenFisico WHERE intFkConsulta IN (SELECT id FROM @consultas);
    DELETE FROM dbo.tblConsultaXArticulaciones WHERE intFKConsulta IN (SELECT id FROM @consultas);
    DELETE FROM dbo.tblConsultaXGrupoMuscularXRetracciones WHERE intFKConsulta IN (SELECT id FROM @consultas);
    DELETE FROM dbo.tblConsultaXSegmentosXVistas WHERE intFKConsulta IN (SELECT id FROM @consultas);
    DELETE FROM dbo.tblConsulta WHERE intPkConsulta IN (SELECT id FROM @consultas);

    RETURN (SELECT COUNT(*) FROM @consultas);
END
GO
