-- The medical module's specialties (ModuleMedicalModuleBll: the agenda page's specialty list, the professional's
-- specialty at sign-in; tblEspecialidadEmpleado.intFkEspecialidad holds their ModuleID), as the code's ModuleEnum
-- numbers them: Doctor 1, Physiotherapist 2, Evaluator 3, Nutritionist 4. No page of the site writes them.
INSERT INTO dbo.ModuleMedicalModule (ModuleID, Name) VALUES (1, 'Médico');
INSERT INTO dbo.ModuleMedicalModule (ModuleID, Name) VALUES (2, 'Fisioterapeuta');
INSERT INTO dbo.ModuleMedicalModule (ModuleID, Name) VALUES (3, 'Evaluador');
INSERT INTO dbo.ModuleMedicalModule (ModuleID, Name) VALUES (4, 'Nutricionista');
GO
