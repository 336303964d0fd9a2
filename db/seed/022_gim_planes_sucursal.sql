-- Plan 1 of gym 1 at branch 1, for sale online to new and former members, as
-- PlanesSucursalBll.ListaDePlanesWebPorSucursalByGymClientNew/Old look for it (plansuc_ventaonline,
-- plansuc_ventanuevosclientes, plansuc_ventaantiguos, plansuc_floValor > 0). Comes from the desktop
-- program (WSComunicaNetVigente.InsertarModificarRetornarPlanesSucursal); no page creates it.
INSERT INTO dbo.gim_planes_sucursal (plansuc_intpkPlan, plansuc_intpkSucursal, plansuc_floValor, plansuc_bitActiva, plansuc_bitPuedeIngresar, plansuc_modificado, cdgimnasio, plansuc_ventaonline, plansuc_ventanuevosclientes, plansuc_ventaantiguos, bits_replica)
VALUES (1, 1, 100000, 1, 1, 1, 1, 1, 1, 1, '');
GO
