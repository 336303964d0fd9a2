-- dbo.CharlasYSesionesVistas: mapped by CharlasYSesionesVistas (001_NorriVoCore/src/DAL/CharlasYSesionesVistas.cs)
CREATE TABLE [dbo].[CharlasYSesionesVistas] (
    [cdgimnasio] INT NOT NULL,
    [Fecha] DATETIME NOT NULL,
    [IdCharlasYSesiones] INT NOT NULL,
    [IdCliente] NVARCHAR(100) NOT NULL,
    [Visto] BIT NOT NULL,
    CONSTRAINT [PK_CharlasYSesionesVistas] PRIMARY KEY ([cdgimnasio], [IdCharlasYSesiones], [IdCliente])
);
GO
