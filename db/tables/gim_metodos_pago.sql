-- dbo.gim_metodos_pago: mapped by gim_metodos_pago (001_NorriVoCore/src/DAL/gim_metodos_pago.cs)
CREATE TABLE [dbo].[gim_metodos_pago] (
    [mp_id] INT NOT NULL,
    [mp_descripcion] VARCHAR(50) NULL,
    [UsePaymentGateway] BIT NULL,
    CONSTRAINT [PK_gim_metodos_pago] PRIMARY KEY ([mp_id])
);
GO
