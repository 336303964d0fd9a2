-- dbo.tbl_Maestro_Metodos_Pago: mapped by tbl_Maestro_Metodos_Pago (001_NorriVoCore/src/DAL/DataContextNominaDataContext.cs)
CREATE TABLE [dbo].[tbl_Maestro_Metodos_Pago] (
    [intPkIdMetodoPago] INT IDENTITY(1,1) NOT NULL,
    [strCodigo] VARCHAR(50) NOT NULL,
    [strDescripcion] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Metodos_Pago] PRIMARY KEY ([intPkIdMetodoPago])
);
GO
