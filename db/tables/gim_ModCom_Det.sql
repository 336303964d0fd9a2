-- dbo.gim_ModCom_Det: mapped by gim_ModCom_Det (001_NorriVoCore/src/DAL/AlleNorWCF.Designer.cs)
CREATE TABLE [dbo].[gim_ModCom_Det] (
    [intID] INT IDENTITY(1,1) NOT NULL,
    [intIDActividad] INT NULL,
    [strCliIdentifi] VARCHAR(50) NULL,
    [intEstado] INT NULL,
    [strResultado] VARCHAR(MAX) NULL,
    [bitRenueva] BIT NULL,
    [strRazonRenueva] VARCHAR(MAX) NULL,
    [dtmFecha] DATETIME NULL,
    [dtmFechaModificacion] DATETIME NULL,
    [dtmFechaEnvioAlerta] DATETIME NULL,
    [dtmFechaEnvioMail] DATETIME NULL,
    [dtmFechaEnvioSMS] DATETIME NULL,
    [CodigoPromocional_CodPro] VARCHAR(MAX) NULL,
    [PorcentajeDescuento_CodPro] FLOAT NULL,
    [ValorDescuento_CodPro] FLOAT NULL,
    [FechaInicia_CodPro] DATETIME NULL,
    [FechaFinal_CodPro] DATETIME NULL,
    [Estado_CodPro] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_ModCom_Det] PRIMARY KEY ([intID])
);
GO
