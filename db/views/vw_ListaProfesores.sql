-- dbo.vw_ListaProfesores: mapped by vw_ListaProfesores (001_NorriVoCore/src/DAL/vw_ListaProfesores.cs)
-- Active employees, who can teach classes, with their full name.
CREATE VIEW [dbo].[vw_ListaProfesores]
AS
SELECT
    e.cdempleado AS [cdempleado],
    e.cdgimnasio AS [cdgimnasio],
    ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '') AS [nombre]
FROM dbo.gim_empleados e
WHERE e.emp_estado = 1;
GO
