-- Gym 1's first employee (seed 003), whose central user (seed 005) holds the administrator's profile (seeds 040-042),
-- is the gym's manager, as Empleado/Modulo/Empleados.aspx.cs marks one (bitEsGerente): the staff home page
-- (Empleado/Principal/GraficasGerente.aspx) sends other employees on to GraficasEmpleado.aspx.
UPDATE dbo.gim_empleados SET bitEsGerente = 1 WHERE cdgimnasio = 1 AND emp_identifi = '1000000001';
GO
