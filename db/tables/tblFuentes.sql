-- dbo.tblFuentes: mapped by tblFuentes (001_NorriVoCore/src/DAL/tblFuentes.cs)
CREATE TABLE [dbo].[tblFuentes] (
    [intFKCdgimnasio] INT NOT NULL,
    [intPKFuente] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblFuentes] PRIMARY KEY ([intPKFuente])
);
GO
