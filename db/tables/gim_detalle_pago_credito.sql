-- dbo.gim_detalle_pago_credito: mapped by gim_detalle_pago_credito (001_NorriVoCore/src/DAL/gim_detalle_pago_credito.cs)
CREATE TABLE [dbo].[gim_detalle_pago_credito] (
    [det_pag_numero] INT NOT NULL,
    [det_pag_cre_num] INT NOT NULL,
    [det_pag_num_pag] INT NULL,
    [det_pag_val_abo] FLOAT NULL,
    [det_pag_val_res] FLOAT NULL,
    [det_pag_modificado] BIT NULL,
    [det_pag_sede] INT NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [det_codigo_pago] INT NULL,
    CONSTRAINT [PK_gim_detalle_pago_credito] PRIMARY KEY ([det_pag_numero], [det_pag_cre_num], [det_pag_sede], [cdgimnasio])
);
GO
