-- dbo.PEL_CobroCuenta: mapped by PEL_CobroCuenta (001_NorriVoCore/src/DAL/PEL_CobroCuenta.cs)
CREATE TABLE [dbo].[PEL_CobroCuenta] (
    [Id_CobroRecDebito] INT NOT NULL,
    [cc_bitUsada] BIT NOT NULL,
    [cc_checksum] NVARCHAR(MAX) NULL,
    [cc_descripcion] NVARCHAR(MAX) NULL,
    [cc_fecha] DATETIME NOT NULL,
    [cc_Identificador] NVARCHAR(MAX) NULL,
    [cc_intId] INT IDENTITY(1,1) NOT NULL,
    [cc_LlaveMD5] NVARCHAR(MAX) NULL,
    [cc_LlaveTransaccional] NVARCHAR(MAX) NULL,
    [cc_strReferencia] NVARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [Id_cuenta] INT NOT NULL,
    [Id_Estado] INT NOT NULL,
    CONSTRAINT [PK_PEL_CobroCuenta] PRIMARY KEY ([cc_intId])
);
GO
