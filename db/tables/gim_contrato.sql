-- dbo.gim_contrato: mapped by gim_contrato (001_NorriVoCore/src/DAL/gim_contrato.designer.cs)
CREATE TABLE [dbo].[gim_contrato] (
    [cont_codigo] INT NOT NULL,
    [cont_texto] VARCHAR(MAX) NOT NULL,
    [cont_firma_responsable] IMAGE NULL,
    [cont_activar] BIT NOT NULL,
    [cont_mostrar_contrato] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [cont_modificado] INT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [int_fkTipoContrato] INT NULL,
    CONSTRAINT [PK_gim_contrato] PRIMARY KEY ([cont_codigo], [cdgimnasio])
);
GO
