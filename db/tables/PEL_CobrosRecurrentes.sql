-- dbo.PEL_CobrosRecurrentes: mapped by PEL_CobrosRecurrentes (001_NorriVoCore/src/DAL/PEL_CobrosRecurrentes.cs)
CREATE TABLE [dbo].[PEL_CobrosRecurrentes] (
    [cdgimnasio] INT NOT NULL,
    [cr_bitEstado] BIT NOT NULL,
    [cr_dtmFechaSiguientePago] DATETIME NOT NULL,
    [cr_dtmFechaUltimoReintento] DATETIME NOT NULL,
    [cr_Id] INT IDENTITY(1,1) NOT NULL,
    [cr_intIdPlan] INT NOT NULL,
    [cr_intIdSucursal] INT NOT NULL,
    [cr_intReintentos] INT NOT NULL,
    [cr_PaymentGatewayId] INT NOT NULL,
    [cr_strIdentificacion] NVARCHAR(MAX) NULL,
    [FK_strTokenUtilizado] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_PEL_CobrosRecurrentes] PRIMARY KEY ([cr_Id])
);
GO
