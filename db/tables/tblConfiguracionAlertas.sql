-- dbo.tblConfiguracionAlertas: mapped by tblConfiguracionAlertas (001_NorriVoCore/src/DAL/tblConfiguracionAlertas.cs)
CREATE TABLE [dbo].[tblConfiguracionAlertas] (
    [id_Alerta] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasion] INT NULL,
    [bit_AlertaPorRetiroClientes] BIT NULL,
    [int_DiasRetiroEnvioAlertas] INT NULL,
    [bit_ReporteDiario] BIT NULL,
    [bit_ReporteMensual] BIT NULL,
    [str_NotificacionesMensualesPara] VARCHAR(MAX) NULL,
    [str_ListaCorreosMensaulesEnviar] VARCHAR(MAX) NULL,
    [str_NotificacionesDiariosPara] VARCHAR(MAX) NULL,
    [str_ListaCorreosDiariosEnviar] VARCHAR(MAX) NULL,
    [str_NotificacionesAlertaRetiroPara] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblConfiguracionAlertas] PRIMARY KEY ([id_Alerta])
);
GO
