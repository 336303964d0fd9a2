-- The first gym's general settings row, which GimnasioBll.saveNewGym writes with the gym (insertConfiguration ->
-- ConfiguracionBll.saveInitialConfiguration: key 1, no credit days or credit profile, tempSesion empty, the gym form's
-- options off; the other columns NULL or, where NOT NULL, the mapping's default 0). Pages that take the row as there,
-- as every gym created has it, read it: the member's appointment step (Cliente/CitaMedica/ReservarCita.aspx,
-- AgendaBll.showHighRiskAgenda) said "Object reference not set" without it. The settings page updates it.
INSERT INTO dbo.tblConfiguracion (intpkIdConfiguracion, intTopeTiempoDiasCredito, bitSolicitarPerfilCreditos, cdgimnasio, bits_replica, tempSesion, applyTermPlan, applyCreditRegistrationPlan, bitAddDataAutoRegister, intDiasBloqueoCancelacionDA, intReactivationDuration, intReactivationLimit, bitRestrictHighRiskAgenda, bitSelectCityBeforeBranch, bitAllowOtherPlansBranch, allowAlterWhiteListWithTriggerRALTERO, bitEliminarRestriccionDuracionCongelaciones, bitCierreMaximoSesion)
VALUES (1, 0, 0, 1, '111111111111111111111111111111', '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
GO
