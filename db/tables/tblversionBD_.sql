-- dbo.tblversionBD : mapped by tblversionBD_ (001_NorriVoCore/src/DAL/taelGym.designer.cs)
CREATE TABLE [dbo].[tblversionBD ] (
    [intID] SMALLINT NOT NULL,
    [strBDVersion] VARCHAR(50) NOT NULL,
    [strDescripcionVersion] TEXT NOT NULL,
    [dtmFechaVersion] DATETIME NOT NULL,
    [strAutor] VARCHAR(50) NOT NULL,
    [strVersionAPP] VARCHAR(50) NULL
);
GO
