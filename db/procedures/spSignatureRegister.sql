-- dbo.spSignatureRegister: the professionals who attended the consultations to print, with their registration number
-- and digital signature (PrintClinicHistoryBll.getSignature: Empleado/ModuloMedico/Impresion, Cliente/HistoriaClinica/
-- impresion, Cliente/CitaMedica/MyMedicalHistory). @consultations is the consultation ids joined by commas ("4,9,12"),
-- the MedicalConsultationIDs that the print pages list (as spPrintClinicHistory takes them); the callers read
-- strIdentificacionEmpleado, strNumeroRegistro and FirmaDigital, kept by the employee's specialty in the gym
-- (tblEspecialidadEmpleado, the specialty being the consultation's ModuleID). One row a professional (and specialty).
CREATE PROCEDURE dbo.spSignatureRegister
    @consultations VARCHAR(MAX),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT DISTINCT e.strIdentificacionEmpleado, e.strNumeroRegistro, e.FirmaDigital
    FROM dbo.MedicalConsultation mc
    JOIN dbo.ClinicHistory ch ON ch.ClinicalHistoryID = mc.ClinicHistoryID
    JOIN dbo.tblEspecialidadEmpleado e ON e.strIdentificacionEmpleado = mc.ProfessionalID AND e.intEmpresa = ch.cdgimnasio
                                      AND e.intFkEspecialidad = mc.ModuleID
    WHERE ch.cdgimnasio = @cdgimnasio
      AND mc.MedicalConsultationID IN (SELECT CAST(s.value AS INT) FROM STRING_SPLIT(@consultations, ',') s WHERE LTRIM(RTRIM(s.value)) <> '');
END
GO
