-- dbo.tblConfiguracion_Programa_Puntos: mapped by tblConfiguracion_Programa_Puntos (001_NorriVoCore/src/DAL/tblConfiguracion_Programa_Puntos.cs)
CREATE TABLE [dbo].[tblConfiguracion_Programa_Puntos] (
    [bitAcumularPuntosXfactura] BIT NOT NULL,
    [bitAcumularPuntosXIngresos] BIT NOT NULL,
    [CantidadDineroXFactura] INT NOT NULL,
    [CantidadPuntosXFactura] INT NOT NULL,
    [CantidadPuntosXIngreso] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [Estado] BIT NOT NULL,
    [fechaFinal] DATETIME NULL,
    [fechaInicio] DATETIME NOT NULL,
    [fechaLimite] DATETIME NULL,
    [id] INT IDENTITY(1,1) NOT NULL,
    [nombrePrograma] NVARCHAR(MAX) NULL,
    [numeroIngresos] INT NOT NULL,
    [tipoCadaXIngreso] INT NOT NULL,
    CONSTRAINT [PK_tblConfiguracion_Programa_Puntos] PRIMARY KEY ([id])
);
GO
