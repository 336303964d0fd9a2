-- The concepts of a credit note (ConceptCreditNote), a fixed list that no page of the site writes and the credit notes
-- page offers (CreditNotesBLL GetDropDownListConceptInfo): the DIAN's correction concepts of credit notes, 1 to 5 in order.
INSERT INTO dbo.ConceptCreditNote (Description) VALUES
(N'Devolución parcial de los bienes y/o no aceptación parcial del servicio'),
(N'Anulación de factura'),
(N'Rebaja o descuento parcial o total'),
(N'Ajuste de precio'),
(N'Otros');
GO
