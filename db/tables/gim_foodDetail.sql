-- dbo.gim_foodDetail: mapped by gim_foodDetail (001_NorriVoCore/src/DAL/gim_foodDetail.cs)
CREATE TABLE [dbo].[gim_foodDetail] (
    [PK_foodDetailId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_foodMeasurementId] INT NOT NULL,
    [FK_portionTypeId] INT NOT NULL,
    [FK_foodTypeDetailId] INT NOT NULL,
    [FK_foodId] INT NOT NULL,
    [foodOrder] INT NOT NULL,
    [portionNumber] NVARCHAR(MAX) NULL,
    [unitNumber] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_foodDetail] PRIMARY KEY ([PK_foodDetailId])
);
GO
