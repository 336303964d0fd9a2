-- dbo.gim_MvtoTelemercadeo: mapped by gim_MvtoTelemercadeo (001_NorriVoCore/src/DAL/gim_MvtoTelemercadeo.cs)
CREATE TABLE [dbo].[gim_MvtoTelemercadeo] (
    [IntID] INT IDENTITY(1,1) NOT NULL,
    [fkintfuetel_codigo] INT NOT NULL,
    [fkfloatIDCliente] FLOAT NOT NULL,
    [dtmFecha] DATETIME NOT NULL,
    [fkintstattel_codigo] INT NULL,
    [fkintstatftel_codigo] INT NULL,
    [fkintlineatel_codigo] INT NULL,
    [fkintpla_interes] INT NULL,
    [floatpla_interesvalor] FLOAT NULL,
    [dtmFCitaComprom] DATETIME NULL,
    [dtmFCitaEfectiva] DATETIME NULL,
    [fkintFactVendida] INT NULL,
    [fkintpla_vendido] INT NULL,
    [floatpla_vendidovalor] FLOAT NULL,
    [fkintdetatel_codigo] INT NULL,
    [fkintconclutel_codigo] INT NULL,
    [fkfloatcomercial] FLOAT NOT NULL,
    [fkfloatusuario] FLOAT NOT NULL,
    [strObservaciones] VARCHAR(200) NULL,
    [bitEfectiva] BIT NULL,
    [mvtotelem_modificado] INT NOT NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [intconsecutivoxgestion] INT NULL,
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_gim_MvtoTelemercadeo] PRIMARY KEY ([IntID])
);
GO
