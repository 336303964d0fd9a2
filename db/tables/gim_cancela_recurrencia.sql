-- dbo.gim_cancela_recurrencia: mapped by gim_cancela_recurrencia (001_NorriVoCore/src/DAL/NorriVoCoreDAL.designer.cs)
CREATE TABLE [dbo].[gim_cancela_recurrencia] (
    [gim_id_estado_recurrencia] INT IDENTITY(1,1) NOT NULL,
    [gim_identificacion_cliente] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [cancellationState] BIT NULL,
    [Type] INT NULL,
    CONSTRAINT [PK_gim_cancela_recurrencia] PRIMARY KEY ([gim_id_estado_recurrencia])
);
GO
