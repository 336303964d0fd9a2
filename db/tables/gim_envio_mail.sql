-- dbo.gim_envio_mail: mapped by gim_envio_mail (001_NorriVoCore/src/DAL/gim_envio_mail.cs)
CREATE TABLE [dbo].[gim_envio_mail] (
    [send_mailId] INT IDENTITY(1,1) NOT NULL,
    [fecha_envio] DATETIME NOT NULL,
    [tipo_envio] NVARCHAR(500) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [cdcliente] VARCHAR(15) NOT NULL,
    [activo] BIT NOT NULL,
    [token] VARCHAR(32) NULL,
    CONSTRAINT [PK_gim_envio_mail] PRIMARY KEY ([send_mailId], [cdgimnasio])
);
GO
