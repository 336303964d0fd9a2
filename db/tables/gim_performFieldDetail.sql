-- dbo.gim_performFieldDetail: mapped by gim_performFieldDetail (001_NorriVoCore/src/DAL/DAL.cs)
CREATE TABLE [dbo].[gim_performFieldDetail] (
    [PK_performFieldDetailId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [appointmentId] INT NULL,
    [FK_performFieldId] INT NOT NULL,
    [value] VARCHAR(MAX) NULL,
    [sectionName] VARCHAR(MAX) NULL,
    [subsectionName] VARCHAR(MAX) NULL,
    [client_idenitfi] VARCHAR(15) NULL,
    [isEdit] BIT NULL,
    CONSTRAINT [PK_gim_performFieldDetail] PRIMARY KEY ([PK_performFieldDetailId], [cdgimnasio])
);
GO
