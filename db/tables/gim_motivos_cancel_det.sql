-- dbo.gim_motivos_cancel_det: mapped by gim_motivos_cancel_det (001_NorriVoCore/src/DAL/DataCenter.designer.cs)
CREATE TABLE [dbo].[gim_motivos_cancel_det] (
    [intIDMotivo] INT IDENTITY(1,1) NOT NULL,
    [intFkIdCancelacion] INT NULL,
    [intFkIdMotivo] INT NULL,
    [strOtherDescription] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_motivos_cancel_det] PRIMARY KEY ([intIDMotivo])
);
GO
