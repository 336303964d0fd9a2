-- The forms a tablet can show (TabletForms) and the tablets (Tablets), fixed lists that no page of the site writes: the
-- settings page lists them (getFormsServer, getTabletsServer) and saves which tablet shows which form in each branch
-- (TabletConfiguration). The signing pages read form 1 (Empleado/Informacion SignContracts, ContratoDigitalFirma) and
-- form 2 (Quiosco/Principal SignContracts, signcontract); the tablet is the signature pad whose licence key the
-- settings keep (str_LICENCEKEY_WACOM_STU_430).
INSERT INTO dbo.TabletForms (formId, description) VALUES
(1, 'Firma de contratos'),
(2, 'Firma de contratos en el quiosco');
GO
INSERT INTO dbo.Tablets (tabletId, description) VALUES
(1, 'Wacom STU-430');
GO
