-- dbo.Aliados: mapped by Aliados (001_NorriVoCore/src/DAL/Aliados.cs)
CREATE TABLE [dbo].[Aliados] (
    [cdgimnasio] INT NULL,
    [CondicionesyRestricciones] NVARCHAR(MAX) NULL,
    [Descripcion] NVARCHAR(MAX) NULL,
    [Descuento] NVARCHAR(MAX) NULL,
    [Direccion] NVARCHAR(MAX) NULL,
    [Estado] BIT NULL,
    [FacebookURL] NVARCHAR(MAX) NULL,
    [FechaCreacion] DATETIME NULL,
    [Horarios] NVARCHAR(MAX) NULL,
    [Id] INT IDENTITY(1,1) NOT NULL,
    [IdCiudad] INT NULL,
    [IdDepartamento] INT NULL,
    [IdPais] INT NULL,
    [InstagramURL] NVARCHAR(MAX) NULL,
    [Logo] VARBINARY(MAX) NULL,
    [Nombre] NVARCHAR(MAX) NULL,
    [Telefono] NVARCHAR(MAX) NULL,
    [WhatsApp] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_Aliados] PRIMARY KEY ([Id])
);
GO
