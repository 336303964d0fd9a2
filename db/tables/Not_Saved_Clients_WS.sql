-- dbo.Not_Saved_Clients_WS: mapped by Not_Saved_Clients_WS (001_NorriVoCore/src/DAL/AllenorBDControlClasesDataClasses.designer.cs)
CREATE TABLE [dbo].[Not_Saved_Clients_WS] (
    [intId] INT NOT NULL,
    [strClientId] VARCHAR(MAX) NOT NULL,
    [intTriesNumber] INT NOT NULL,
    [bitSaved] BIT NOT NULL,
    [dateRegister] DATETIME NOT NULL,
    [strInitialMessage] VARCHAR(MAX) NULL,
    [dateLastTry] DATETIME NULL,
    [strMessageLog] VARCHAR(MAX) NULL,
    [bitModified] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_Not_Saved_Clients_WS] PRIMARY KEY ([intId], [cdgimnasio])
);
GO
