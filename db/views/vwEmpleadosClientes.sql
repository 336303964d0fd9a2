-- dbo.vwEmpleadosClientes: mapped by vwEmpleadosClientes (001_NorriVoCore/src/DAL/vwEmpleadosClientes.cs)
-- Its class maps no column; the simplest list its name gives: employees and clients of each gym with identification and name.
CREATE VIEW [dbo].[vwEmpleadosClientes]
AS
SELECT
    e.cdgimnasio AS [cdgimnasio],
    e.emp_identifi AS [identificacion],
    ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, '') AS [nombre],
    'Empleado' AS [tipo]
FROM dbo.gim_empleados e
UNION ALL
SELECT
    c.cdgimnasio AS [cdgimnasio],
    c.cli_identifi AS [identificacion],
    ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, '') AS [nombre],
    'Cliente' AS [tipo]
FROM dbo.gim_clientes c;
GO
