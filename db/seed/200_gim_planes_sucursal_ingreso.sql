-- Plan 1 of gym 1, sold at branch 1, lets its holder in (and book classes) at branch 1, as ReservasBll
-- insertarReservaV4 looks for it (SucursalesBll.ListaPlanesIngreso). Comes from the desktop program
-- (WSComunicaNetVigente); no page creates it.
INSERT INTO dbo.gim_planes_sucursal_ingreso (sucing_intfkCodigoPlan, sucing_intfkSucursalVender, sucing_intfkSucursalEntrar, sucing_modificado, cdgimnasio, bits_replica)
VALUES (1, 1, 1, 1, 1, '');
GO
