-- dbo.PEL_Tokens: mapped by PEL_Tokens (001_NorriVoCore/src/DAL/DataClasses_TeContacto.designer.cs)
CREATE TABLE [dbo].[PEL_Tokens] (
    [tk_TokenId] NVARCHAR(64) NOT NULL,
    [tk_UltimosCuatro] NVARCHAR(4) NOT NULL,
    [tk_NombreBanco] NVARCHAR(50) NULL,
    [tk_Franquicia] NVARCHAR(50) NOT NULL,
    [tk_NumeroCuotas] INT NOT NULL,
    [tk_Identificacion] VARCHAR(15) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [tk_Activa] BIT NULL,
    [ID_FUENTE_DE_PAGO_WOMPI] VARCHAR(MAX) NULL,
    [TIPO_DE_PAGO_WOMPI] VARCHAR(MAX) NULL,
    [idTarjetaConTokenOPENPAY] VARCHAR(MAX) NULL,
    [DeviceSessionId] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_PEL_Tokens] PRIMARY KEY ([tk_TokenId], [tk_Identificacion], [cdgimnasio])
);
GO
