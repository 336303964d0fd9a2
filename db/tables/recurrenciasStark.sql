-- dbo.recurrenciasStark: mapped by recurrenciasStark (001_NorriVoCore/src/DAL/recurrenciasStark.cs)
CREATE TABLE [dbo].[recurrenciasStark] (
    [documento] VARCHAR(MAX) NULL,
    [token_payu] VARCHAR(MAX) NULL,
    [ultimos_4] INT NULL,
    [franquicia] VARCHAR(MAX) NULL,
    [numero_cuotas] INT NULL,
    [fecha_proximo_pago] DATETIME NULL
);
GO
