-- dbo.TechnologicalSupplier: mapped by TechnologicalSupplier (001_NorriVoCore/src/DAL/TechnologicalSupplier.cs)
CREATE TABLE [dbo].[TechnologicalSupplier] (
    [bitGraphic_generation] BIT NULL,
    [bitGraphic_query] BIT NULL,
    [Code] NVARCHAR(MAX) NULL,
    [CreationDate] DATETIME NOT NULL,
    [CreationUser] NVARCHAR(MAX) NULL,
    [Del] BIT NOT NULL,
    [IDPdfRepresentacionGrafica] NVARCHAR(MAX) NULL,
    [ModificationDate] DATETIME NULL,
    [ModificationUser] NVARCHAR(MAX) NULL,
    [Name] NVARCHAR(MAX) NULL,
    [TechnologicalSupplierID] INT IDENTITY(1,1) NOT NULL,
    [Test] BIT NOT NULL,
    [Unique_code_name_FE] NVARCHAR(MAX) NULL,
    [UrlApi] NVARCHAR(MAX) NULL,
    [UrlConsultaPdfRepresentacionGrafica] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_TechnologicalSupplier] PRIMARY KEY ([TechnologicalSupplierID])
);
GO
