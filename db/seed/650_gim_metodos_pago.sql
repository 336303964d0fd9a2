-- The payment methods (gim_metodos_pago), master data that no page of the program writes. Their ids are the ones the
-- code names: 1 the single payment and 2 the automatic (recurring) payment through the gateway (Autoregistro/Pago.aspx
-- MostrarCheckSegunMetodoPago; the branch's merchant data of DataCommerce per method), 3 the payment at the gym, which
-- needs no merchant data (Autoregistro_Shop.RealizarPago). The shop's merchant data list (DataCommerceBll.getByGym)
-- joins them, and without them the shop takes no payment.
INSERT INTO dbo.gim_metodos_pago (mp_id, mp_descripcion, UsePaymentGateway) VALUES (1, 'PAGO UNICO', 1);
INSERT INTO dbo.gim_metodos_pago (mp_id, mp_descripcion, UsePaymentGateway) VALUES (2, 'PAGO AUTOMATICO', 1);
INSERT INTO dbo.gim_metodos_pago (mp_id, mp_descripcion, UsePaymentGateway) VALUES (3, 'PAGO EN EFECTIVO', 0);
GO
