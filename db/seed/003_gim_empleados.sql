-- The first employee of gym 1, branch 1. RegistrarSesion.registrarInicioSesion_Empleado reads
-- emp_identifi, emp_nombre, emp_primer_apellido (trimmed) and emp_mail (sign-in fails without it).
-- Written as Empleados.aspx.cs fills a new employee (emp_estado 1, emp_modificado 1, zeros for codes).
INSERT INTO dbo.gim_empleados (cdgimnasio, emp_identifi, emp_nombre, emp_primer_apellido, emp_segundo_apellido, emp_mail, emp_estado, emp_sucursal, emp_fecha_ingreso, emp_fecha_nacimien, emp_nrohijos, emp_sexo, emp_gruposanguineo, emp_tipoEmpleado, emp_strcodtarjeta, emp_codigo_profesio, emp_codigo_cargo, emp_strEmpresa, emp_sueldo, emp_sin_huella, emp_modificado, bool_modificado_replica, bits_replica)
VALUES (1, '1000000001', 'Administrador', 'NorriVo', '', 'admin@norrivo.local', 1, 1, '2024-01-01', '2000-01-01', 0, 0, '', 0, '', 0, 0, '', 0, 0, 1, 0, '');
GO
