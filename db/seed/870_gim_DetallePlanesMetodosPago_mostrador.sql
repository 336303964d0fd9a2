-- Plan 1 of gym 1 is also paid, at the single payment (1), with the gym's payment form 2, the second one staff create
-- on the payment forms page (Empleado/Informacion/Metodosdepago, codes from 1 per gym), beside form 1 (seed 651). The
-- sale's payment form on the billing page (Empleado/Modulo/Facturacion, GetDropDownFormadepagoValue) is chosen from
-- the plan's forms; no page of the program writes these links.
INSERT INTO dbo.gim_DetallePlanesMetodosPago (dpm_strAplicativo, dpm_fkintMetodoPago, dpm_fkintFormaPago, dpm_fkintPlan, cdgimnasio, bits_replica, dpm_modificado) VALUES ('SYLATO', 1, 2, 1, 1, '', 0);
GO
