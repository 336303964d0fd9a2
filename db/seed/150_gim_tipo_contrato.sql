-- The contract types (gim_tipo_contrato), a fixed list that no page of the site writes: the contract pages read it
-- (ContratoBll GetAllsContratoByGymList joins gym contracts to it; ContratoDigitalFirma Consultartipocontratos lists
-- it) and name the types by code as SignContracts does: 1 general, 2 personal training, 3 informed consent,
-- 4 plans, 5 biometric data consent, 6 rules of use.
INSERT INTO dbo.gim_tipo_contrato (gim_codigo_contrato, gim_descripcion) VALUES
(1, N'Contrato General'),
(2, N'Contrato de Entrenamiento Personalizado'),
(3, N'Contrato Consentimiento Informado'),
(4, N'Contrato de planes'),
(5, N'Consentimiento de datos biométricos'),
(6, N'Reglamento de uso');
GO
