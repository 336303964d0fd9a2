-- dbo.spSignatureRegister: the professionals who attended the consultations to print, with their registration number
-- and digital signature (PrintClinicHistoryBll.getSignature: Empleado/ModuloMedico/Impresion, Cliente/HistoriaClinica/
-- impresion, Cliente/CitaMedica/MyMedicalHistory). @consultations is the consultation ids joined by commas ("4,9,12");
-- the callers read strIdentificacionEmpleado, strNumeroRegistro and FirmaDigital, kept by the employee's specialty in
-- the gym (tblEspecialidadEmpleado). One row a professional (and specialty).
CREATE PROCEDURE dbo.spSignatureRegister
    @consultations VARCHAR(MAX),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT DISTINCT e.strIdentificacionEmpleado, e.strNumeroRegistro, e.FirmaDigital
    FROM dbo.tblConsulta c
    JOIN dbo.tblEspecialidadEmpleado e ON e.strIdentificacionEmpleado = c.strIdentificacionEmpleado AND e.intEmpresa = c.intEmpresa
    WHERE c.intEmpresa = @cdgimnasio
      AND c.intPkConsulta IN (SELECT CAST(s.value AS INT) FROM STRING_SPLIT(@consultations, ',') s WHERE LTRIM(RTRIM(s.value)) <> '');
END
GO
