-- dbo.gim_canceledForTemperature: mapped by gim_canceledForTemperature (001_NorriVoCore/src/DAL/DAL.cs)
CREATE TABLE [dbo].[gim_canceledForTemperature] (
    [PK_cancelationId] INT IDENTITY(1,1) NOT NULL,
    [qr] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [branchId] INT NOT NULL,
    [temperature] INT NOT NULL,
    [entryHour] DATETIME NOT NULL,
    [identifi] VARCHAR(MAX) NOT NULL,
    [reason] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_gim_canceledForTemperature] PRIMARY KEY ([PK_cancelationId], [cdgimnasio])
);
GO
