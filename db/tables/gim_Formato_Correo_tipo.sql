-- dbo.gim_Formato_Correo_tipo: mapped by gim_Formato_Correo_tipo (001_NorriVoCore/src/DAL/gim_Formato_Correo_tipo.cs)
CREATE TABLE [dbo].[gim_Formato_Correo_tipo] (
    [tipo_fc_codigo] INT NOT NULL,
    [tipo_fc_nombre] VARCHAR(MAX) NULL,
    [tipo_fc_variables] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_Formato_Correo_tipo] PRIMARY KEY ([tipo_fc_codigo])
);
GO
