-- dbo.gim_perfiles: mapped by gim_perfiles (001_NorriVoCore/src/DAL/gim_perfiles.cs)
CREATE TABLE [dbo].[gim_perfiles] (
    [per_PKcodigo] INT NOT NULL,
    [per_nombre] VARCHAR(50) NOT NULL,
    [per_descripcion] VARCHAR(500) NULL,
    [perpu_bitanular] BIT NULL,
    [perpu_bitcambiarfechainicio] BIT NULL,
    [perpu_bitcambiarfechavence] BIT NULL,
    [perpu_bitcongelar] BIT NULL,
    [perpu_bitasignardescuento] BIT NULL,
    [perpu_bitCambiarFechaInicioDiaCompra] BIT NULL,
    [perpue_bitanular] BIT NULL,
    [perpue_bitcambiarfechainicio] BIT NULL,
    [perpue_bitcambiarfechavence] BIT NULL,
    [perpue_bitcongelar] BIT NULL,
    [perpue_bitCambiarFechaInicioDiaCompra] BIT NULL,
    [percli_bitInactivarCliente] BIT NULL,
    [percli_bitModificarFechaNacimiento] BIT NULL,
    [percli_bitAsignarDiasGracias] BIT NULL,
    [percli_bitModificarPuedeIngresarSinHuella] BIT NULL,
    [perpue_bitcambiarplan] BIT NULL,
    [per_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL
);
GO
