-- dbo.tblAgenda: mapped by tblAgenda (001_NorriVoCore/src/DAL/tblAgenda.cs)
CREATE TABLE [dbo].[tblAgenda] (
    [intPkAgenda] INT IDENTITY(1,1) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [bitDomingo] BIT NOT NULL,
    [bitJueves] BIT NOT NULL,
    [bitLunes] BIT NOT NULL,
    [bitMartes] BIT NOT NULL,
    [bitMiercoles] BIT NOT NULL,
    [bitSabado] BIT NOT NULL,
    [bitViernes] BIT NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [datFechaFinalVigencia] DATETIME NOT NULL,
    [datFechaInicialVigencia] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intIntervalo] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(MAX) NULL,
    [timHoraFinal] TIME NOT NULL,
    [timHoraInicial] TIME NOT NULL,
    CONSTRAINT [PK_tblAgenda] PRIMARY KEY ([intPkAgenda])
);
GO
