-- dbo.gim_registro_envio_sms: the SMS the site sent (one row a message the provider accepted), written by
-- spRegitroEnvioSMS with the values AppCode/EnvimoSMS.EnviarSMS_Individual passes it. No LINQ class maps it.
CREATE TABLE [dbo].[gim_registro_envio_sms] (
    [intId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [idsucursal] INT NULL,
    [identificacion] VARCHAR(50) NULL,
    [celular] VARCHAR(50) NULL,
    [Estado] VARCHAR(MAX) NULL,
    [bitEnviado] BIT NULL,
    [dtmFecha] DATETIME NOT NULL,
    CONSTRAINT [PK_gim_registro_envio_sms] PRIMARY KEY ([intId])
);
GO
