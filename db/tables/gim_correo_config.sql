-- dbo.gim_correo_config: mapped by gim_correo_config (001_NorriVoCore/src/DAL/gim_correo_config.designer.cs)
CREATE TABLE [dbo].[gim_correo_config] (
    [corr_intpkCodigo] INT IDENTITY(1,1) NOT NULL,
    [corr_email] VARCHAR(500) NOT NULL,
    [corr_password] VARCHAR(500) NOT NULL,
    [corr_smtp] VARCHAR(500) NOT NULL,
    [corr_cnnencriptada] BIT NULL,
    [corr_puerto] INT NULL,
    [corr_archivoHtml] BIT NOT NULL,
    [corr_strfkGimnasioNit] VARCHAR(50) NULL,
    [bool_modificado_replica] BIT NULL
);
GO
