-- The clinical history's diagnoses, diagnosis types and medicines (Empleado/ModuloMedico/HistoriaClinica.aspx:
-- getDiagnosticMaster reads DiagnosticBll.getDiagnosticByNameOrCode and DiagnosticTypeBll.getDiagnosticType,
-- getMedicineMaster MedicineBll.getMedicineByName; the print names them, spPrintClinicHistory). Global lists, with no
-- gym; no page of the site writes them (DiagnosticBll.insert and MedicineBll.insert have no caller). Their first rows:
-- the RIPS diagnosis types, a few CIE-10 diagnoses (code, description, sex A: both, ages 0 to 120) and a few medicines.
INSERT INTO dbo.DiagnosticType (Description) VALUES ('Impresión diagnóstica');
INSERT INTO dbo.DiagnosticType (Description) VALUES ('Confirmado nuevo');
INSERT INTO dbo.DiagnosticType (Description) VALUES ('Confirmado repetido');
GO
INSERT INTO dbo.Diagnostic (Code, Description, Sex, UpperLimit, LowerLimit) VALUES ('M545', 'LUMBAGO NO ESPECIFICADO', 'A', 120, 0);
INSERT INTO dbo.Diagnostic (Code, Description, Sex, UpperLimit, LowerLimit) VALUES ('M791', 'MIALGIA', 'A', 120, 0);
INSERT INTO dbo.Diagnostic (Code, Description, Sex, UpperLimit, LowerLimit) VALUES ('S934', 'ESGUINCES Y TORCEDURAS DEL TOBILLO', 'A', 120, 0);
INSERT INTO dbo.Diagnostic (Code, Description, Sex, UpperLimit, LowerLimit) VALUES ('E669', 'OBESIDAD, NO ESPECIFICADA', 'A', 120, 0);
INSERT INTO dbo.Diagnostic (Code, Description, Sex, UpperLimit, LowerLimit) VALUES ('I10X', 'HIPERTENSION ESENCIAL (PRIMARIA)', 'A', 120, 0);
GO
INSERT INTO dbo.Medicine (Name) VALUES (N'Acetaminofén 500 mg tableta');
INSERT INTO dbo.Medicine (Name) VALUES (N'Ibuprofeno 400 mg tableta');
INSERT INTO dbo.Medicine (Name) VALUES (N'Naproxeno 250 mg tableta');
INSERT INTO dbo.Medicine (Name) VALUES (N'Diclofenaco 1 % gel');
GO
