-- Plan 1 of gym 1 (021_gim_planes.sql) is paid by the single (1) and the automatic (2) payment (650_gim_metodos_pago.sql)
-- with the gym's payment form 1, the first one staff create on the payment forms page (Empleado/Informacion/Metodosdepago,
-- codes from 1 per gym). No page of the program writes these links (application "SYLATO", the gym's own program); the
-- member's payment page (Autoregistro/Pago.aspx) offers only the methods found here ("No existen metodos de pago para
-- este plan" without them) and the payment data page (PEL/DatosDelPago.aspx) the forms of the chosen method.
INSERT INTO dbo.gim_DetallePlanesMetodosPago (dpm_strAplicativo, dpm_fkintMetodoPago, dpm_fkintFormaPago, dpm_fkintPlan, cdgimnasio, bits_replica, dpm_modificado) VALUES ('SYLATO', 1, 1, 1, 1, '', 0);
INSERT INTO dbo.gim_DetallePlanesMetodosPago (dpm_strAplicativo, dpm_fkintMetodoPago, dpm_fkintFormaPago, dpm_fkintPlan, cdgimnasio, bits_replica, dpm_modificado) VALUES ('SYLATO', 2, 1, 1, 1, '', 0);
GO
