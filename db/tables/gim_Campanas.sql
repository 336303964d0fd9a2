-- dbo.gim_Campanas: mapped by gim_Campanas (001_NorriVoCore/src/DAL/gim_Campanas.cs)
CREATE TABLE [dbo].[gim_Campanas] (
    [CantidadDeUsos] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [CodigoPromocional] NVARCHAR(MAX) NULL,
    [Estado] BIT NOT NULL,
    [fechaCreacion] DATETIME NOT NULL,
    [fechaFinaliza] DATETIME NULL,
    [fechaInicio] DATETIME NULL,
    [HoraFin] DATETIME NULL,
    [HoraInicia] DATETIME NULL,
    [intID] INT IDENTITY(1,1) NOT NULL,
    [PorcentajeDescuento] FLOAT NULL,
    [strNombreCampaña] NVARCHAR(MAX) NULL,
    [Terminos_Condiciones] NVARCHAR(MAX) NULL,
    [Usos] INT NULL,
    [valorDescuento] FLOAT NULL,
    CONSTRAINT [PK_gim_Campanas] PRIMARY KEY ([intID])
);
GO
