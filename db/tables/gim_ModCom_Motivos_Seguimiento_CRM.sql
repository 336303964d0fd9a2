-- dbo.gim_ModCom_Motivos_Seguimiento_CRM: mapped by gim_ModCom_Motivos_Seguimiento_CRM (001_NorriVoCore/src/DAL/DAL.ModComAndBank.cs)
CREATE TABLE [dbo].[gim_ModCom_Motivos_Seguimiento_CRM] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [intEstado] INT NOT NULL,
    [descripcion] VARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NULL,
    CONSTRAINT [PK_gim_ModCom_Motivos_Seguimiento_CRM] PRIMARY KEY ([id])
);
GO
