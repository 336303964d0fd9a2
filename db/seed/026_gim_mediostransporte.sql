-- A means of transport of gym 1 (MedioTransporteBll.llenarDDL; Autoregistro/Datos.aspx stops
-- without one). Comes from the desktop program (WSComunicaNetVigente.InsertarModificarRetornarMediodeTransp);
-- no page creates one.
INSERT INTO dbo.gim_mediostransporte (medtrans_codigo, medtrans_descripcion, medtrans_modificado, cdgimnasio, bits_replica)
VALUES (1, 'CARRO', 1, 1, '');
GO
