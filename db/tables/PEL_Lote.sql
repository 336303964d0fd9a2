-- dbo.PEL_Lote: mapped by PEL_Lote (001_NorriVoCore/src/DAL/PEL_Lote.cs)
CREATE TABLE [dbo].[PEL_Lote] (
    [IdLote] INT IDENTITY(1,1) NOT NULL,
    [IdCuenta] INT NOT NULL,
    [URL] VARCHAR(255) NOT NULL,
    [IdEstado] INT NOT NULL,
    [Activo] BIT NOT NULL,
    [cc_Identificador] NCHAR(50) NOT NULL,
    [cc_LlaveTransaccional] NCHAR(10) NOT NULL,
    [cc_LlaveMD5] NCHAR(10) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [cc_checksum] VARCHAR(50) NULL,
    [cc_Descripcion] VARCHAR(2000) NULL,
    [Notificada] BIT NULL,
    CONSTRAINT [PK_PEL_Lote] PRIMARY KEY ([IdLote])
);
GO
