-- The invoicing resolution of gym 1 for online sales (dia_bitventaonline), that a branch points at
-- through suc_intfkCodigoDianWeb (set on Admin/AdminSucursales.aspx, whose list DianBll.ListaDianWeb
-- shows only online resolutions); DatosPago.calcularValores stops without it ("No se encontró
-- registro de la dian"). Resolutions come from the desktop program
-- (WSComunicaNetVigente.InsertarModificarRetornarDianNETtoWEB) or the employee page
-- Empleado/Administracion/Dian.aspx, which cannot be reached here (the employee sign-in stops at
-- the outside service). VAT 19 % included.
INSERT INTO dbo.gim_dian (dia_codigo, dia_desde_numero, dia_hasta_numero, dia_resolucion, dia_numero_inicio, dia_numero_actual, dia_prefijo, dia_regimen, dia_iva, dia_iva_por, dia_iva_incluido, dia_imprimirresolucion, dia_modificado, cdgimnasio, dia_bitventaonline, bits_replica)
VALUES (1, 1, 100000, 'VENTA WEB', 1, 1, 'WEB', 'COMUN', 1, 19, 1, 0, 0, 1, 1, '');
GO
-- Branch 1 of gym 1 sells online under that resolution. Admin/AdminSucursales.aspx sets this when
-- it edits a branch, but its save (SucursalesBll.Update) needs an employee in the session and the
-- employee sign-in stops at the outside service, so the first branch gets it here.
UPDATE dbo.gim_sucursales SET suc_intfkCodigoDianWeb = 1 WHERE suc_intpkIdentificacion = 1 AND cdgimnasio = 1;
GO
