-- dbo.tblMaestroCodigosPromocionales: mapped by tblMaestroCodigosPromocionales (001_NorriVoCore/src/DAL/tblMaestroCodigosPromocionales.cs)
CREATE TABLE [dbo].[tblMaestroCodigosPromocionales] (
    [CodigoID] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_tblMaestroCodigosPromocionales] PRIMARY KEY ([CodigoID])
);
GO
