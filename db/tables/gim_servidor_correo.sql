-- dbo.gim_servidor_correo: mapped by gim_servidor_correo (001_NorriVoCore/src/DAL/gim_servidor_correo.cs)
CREATE TABLE [dbo].[gim_servidor_correo] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [int_codigoPFM] INT NULL,
    [sc_bitInactivo] BIT NOT NULL,
    [sc_bool_modificado] BIT NOT NULL,
    [sc_intContEnvios] INT NOT NULL,
    [sc_intLimiteEnvioMasivo] INT NOT NULL,
    [sc_intPriority] INT NOT NULL,
    [sc_ModCom_confenv_MAIL_apiKey] NVARCHAR(MAX) NULL,
    [sc_ModCom_confenv_MAIL_login] NVARCHAR(MAX) NULL,
    [sc_ModCom_confenv_MAIL_mailboxFromId] INT NULL,
    [sc_ModCom_confenv_MAIL_mailboxReplyId] INT NULL,
    [sc_ModCom_confenv_MAIL_mailboxReportId] INT NULL,
    [sc_ModCom_confenv_MAIL_packageId] INT NULL,
    [sc_ModCom_confenv_MAIL_pwd] NVARCHAR(MAX) NULL,
    [sc_ModCom_confenv_MAIL_URL] NVARCHAR(MAX) NULL,
    [sc_ModCom_confenv_SMS_codigopais] INT NULL,
    [sc_ModCom_confenv_SMS_login] NVARCHAR(MAX) NULL,
    [sc_ModCom_confenv_SMS_pwd] NVARCHAR(MAX) NULL,
    [sc_Password] NVARCHAR(MAX) NULL,
    [sc_Puerto] INT NOT NULL,
    [sc_ServidorSMTP] NVARCHAR(MAX) NULL,
    [sc_txtRemitente] NVARCHAR(MAX) NULL,
    [sc_Usuario] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_servidor_correo] PRIMARY KEY ([cdgimnasio])
);
GO
