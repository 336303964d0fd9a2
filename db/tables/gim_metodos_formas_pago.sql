-- dbo.gim_metodos_formas_pago: mapped by gim_metodos_formas_pago (001_NorriVoCore/src/DAL/gim_metodos_formas_pago.cs)
CREATE TABLE [dbo].[gim_metodos_formas_pago] (
    [mfp_fkintMetodoPago] INT NOT NULL,
    [mfp_fkintPagCodigo] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [mfp_modificado] INT NULL,
    [bits_replica] VARCHAR(50) NULL,
    CONSTRAINT [PK_gim_metodos_formas_pago] PRIMARY KEY ([mfp_fkintMetodoPago], [mfp_fkintPagCodigo], [cdgimnasio])
);
GO
