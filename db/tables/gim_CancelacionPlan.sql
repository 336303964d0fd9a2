-- dbo.gim_CancelacionPlan: mapped by gim_CancelacionPlan (001_NorriVoCore/src/DAL/gimnasio.designer.cs)
CREATE TABLE [dbo].[gim_CancelacionPlan] (
    [can_IdCancelacion] INT IDENTITY(1,1) NOT NULL,
    [can_strIdentificacionCliente] VARCHAR(15) NOT NULL,
    [can_strTipoCancelacion] VARCHAR(MAX) NULL,
    [can_intIdMotivoCancel] INT NULL,
    [can_dtmFechaCancelacion] DATETIME NOT NULL,
    [can_intIdPlanCancelado] INT NOT NULL,
    [can_intIdSucursal] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [can_id_recurrencia] INT NULL,
    [can_comentarios] VARCHAR(MAX) NULL,
    [can_intCancelationType] INT NULL,
    CONSTRAINT [PK_gim_CancelacionPlan] PRIMARY KEY ([can_IdCancelacion])
);
GO
