-- The budget variables of the consolidated sales report (tblMaestroVariablePresupuesto), master data that no page
-- writes (Empleado/Administracion/PresupuestoVendedor only reads them; VariablePresupuestoBll.getVariablesInforme gives
-- Informes/ConsolidadoVentas those marked bitIsInformeConsolidado). The ids are the variable numbers the code gives
-- them (ConsolidadoVentas.listaInformeCantidades: 6 new units, 7 renewed units, 8 affiliates in force, 9 in arrears,
-- 10 sign-up income, 11 monthly fees, 12 other fees); the page numbers its own concepts from the last id on (13 to 25)
-- and finds 7 and 8 by these descriptions.
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (6, 'Unidades nuevas vendidas', '#', 1, 1, 0, 0);
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (7, 'Unidades de renovación vendidas', '#', 1, 1, 0, 0);
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (8, 'Afiliados totales vigentes', '#', 1, 1, 0, 0);
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (9, 'Afiliados en mora sin solicitud de cancelación', '#', 1, 1, 0, 0);
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (10, 'Ingresos por inscripciones', '$', 1, 0, 1, 0);
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (11, 'Cuotas mensuales', '$', 1, 0, 1, 0);
INSERT INTO dbo.tblMaestroVariablePresupuesto (intPKVariable, strDescripcion, strSimbolo, bitIsInformeConsolidado, bitIsCantidad, bitIsIngresos, bitIsFormaPago) VALUES (12, 'Cuotas no mensuales', '$', 1, 0, 1, 0);
