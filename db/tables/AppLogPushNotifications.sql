-- dbo.AppLogPushNotifications: mapped by AppLogPushNotifications (001_NorriVoCore/src/DAL/gim_mensajes_cliente.cs)
CREATE TABLE [dbo].[AppLogPushNotifications] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NULL,
    [tokenClient] VARCHAR(MAX) NULL,
    [topic] VARCHAR(200) NULL,
    [identifyClient] VARCHAR(50) NULL,
    [state] VARCHAR(200) NULL,
    CONSTRAINT [PK_AppLogPushNotifications] PRIMARY KEY ([id])
);
GO
