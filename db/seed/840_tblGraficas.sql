-- The chart catalogue (tblGraficas), master data that no page of the program writes (GraficasBll.insertar has no
-- caller): the graphs settings page (Empleado/Configuracion/ConfiguracionGraficas) lists it for the gym to choose
-- colours, order and text, and the members' and staff's progress pages draw the charts the gym chose. The charts are
-- the ones GraficasBll.ListaGraficas computes, named as it matches them (its descriptions, trimmed); none is a
-- performance chart (bitRendimiento: the exercise charts by muscle group, which the code names by exercise).
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'Peso');
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'Peso Magro');
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'IMC');
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'Porcentaje de Grasa');
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'Tiempo de Permanencia Semanal');
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'No. Dias Entrenamiento Semanal');
INSERT INTO dbo.tblGraficas (bitActivo, bitRendimiento, strDescripcion) VALUES (1, 0, 'Porcentaje de masa muscular');
GO
