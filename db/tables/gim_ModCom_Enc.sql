-- dbo.gim_ModCom_Enc: mapped by gim_ModCom_Enc (001_NorriVoCore/src/DAL/DAL.ModComAndBank.cs)
CREATE TABLE [dbo].[gim_ModCom_Enc] (
    [intID] INT IDENTITY(1,1) NOT NULL,
    [intIDTipoActividad] INT NULL,
    [strDescripcion] VARCHAR(500) NULL,
    [dtmFecha] DATETIME NULL,
    [intDuracion] INT NULL,
    [intAlerta] INT NULL,
    [intIDPlantilla] INT NULL,
    [intIDResponsable] INT NULL,
    [cdgimnasio] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [bitEnProceso] BIT NULL,
    [intPrioridad] INT NULL,
    [dtmFechaCreacion] DATETIME NULL,
    [tipo_categoria] INT NULL,
    CONSTRAINT [PK_gim_ModCom_Enc] PRIMARY KEY ([intID], [cdgimnasio], [intSucursal])
);
GO
