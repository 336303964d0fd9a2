-- The first plan of gym 1, sold online. Plans reach the web only from the gym's desktop program
-- through WSComunicaNetVigente.InsertarModificarRetornarPlanes (PlanesBll.GuardarPlanes); no page
-- creates one, and the members' sign-up (Autoregistro/Registro.aspx) cannot start without one.
-- A monthly plan as DatosPago.calcularFechaSiguienteCobro reads it: pla_tipo "M" with
-- pla_tipoMensualidad "M" and pla_cantidad 1 (one month); pla_planinscripcion 0 (no sign-up
-- charge), VAT 19 %, 30 class tickets (pla_can_tiq_spi, which a sale copies to the member's plan
-- and bookings require, as a gym's plan with classes carries them). Not a licence or plan of the gym itself (LicenceBLL stays without one).
INSERT INTO dbo.gim_planes (cdgimnasio, pla_codigo, pla_descripc, pla_tipo, pla_cantidad, pla_vigencia, pla_valor, pla_adicionales, pla_solo_cobro, pla_reconocer_fecha, pla_desactivado, pla_por_iva, pla_cortesia, pla_modificado, pla_mensual, pla_tipoMensualidad, pla_planinscripcion, pla_bitventaonline, bits_replica, bitReactivation, bitPaquete, bitAvoidSignature, bitAccesoAcademiaVirtual, pla_permitir_simultaneos, pla_can_tiq_spi)
VALUES (1, 1, 'MENSUAL', 'M', 1, 30, 100000, 0, 0, 0, 0, 19, 0, 1, 1, 'M', 0, 1, '', 0, 0, 0, 0, 0, 30);
GO
