-- dbo.PEL_AccountInfo: mapped by PEL_AccountInfo (001_NorriVoCore/src/DAL/PEL_AccountInfo.cs)
CREATE TABLE [dbo].[PEL_AccountInfo] (
    [aci_IdCuenta] INT IDENTITY(1,1) NOT NULL,
    [aci_strIdentificacion] VARCHAR(15) NOT NULL,
    [aci_intEstado] INT NOT NULL,
    [aci_bitActivo] BIT NOT NULL,
    [aci_strNumero] VARCHAR(20) NOT NULL,
    [aci_strTipo] VARCHAR(1) NOT NULL,
    [aci_intBanco] VARCHAR(10) NOT NULL,
    [aci_Fecha] DATETIME NOT NULL,
    [aci_cdgimnasio] INT NOT NULL,
    [aci_seleccionada] BIT NULL,
    [aci_FKidentifiCliente] VARCHAR(15) NULL,
    [aci_Descripcion] VARCHAR(200) NULL,
    [aci_FechaNotificacion] DATETIME NULL,
    [aci_canal] VARCHAR(50) NULL,
    CONSTRAINT [PK_PEL_AccountInfo] PRIMARY KEY ([aci_IdCuenta])
);
GO
