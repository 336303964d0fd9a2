-- dbo.tbl_Maestro_Procedencia: mapped by tbl_Maestro_Procedencia (001_NorriVoCore/src/DAL/tbl_Maestro_Procedencia.cs)
CREATE TABLE [dbo].[tbl_Maestro_Procedencia] (
    [intPkIdProcedencia] INT IDENTITY(1,1) NOT NULL,
    [strCodigo] VARCHAR(50) NOT NULL,
    [strDescripcion] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Procedencia] PRIMARY KEY ([intPkIdProcedencia])
);
GO
