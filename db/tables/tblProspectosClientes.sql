-- dbo.tblProspectosClientes: mapped by tblProspectosClientes (001_NorriVoCore/src/DAL/AlleNor_DatosDataContext.designer.cs)
CREATE TABLE [dbo].[tblProspectosClientes] (
    [intCdGimnasio] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [intAno] INT NOT NULL,
    [bitPresupuesto] BIT NOT NULL,
    [intEnero] INT NOT NULL,
    [intFebrero] INT NOT NULL,
    [intMarzo] INT NOT NULL,
    [intAbril] INT NOT NULL,
    [intMayo] INT NOT NULL,
    [intJunio] INT NOT NULL,
    [intJulio] INT NOT NULL,
    [intAgosto] INT NOT NULL,
    [intSeptiembre] INT NOT NULL,
    [intOctubre] INT NOT NULL,
    [intNoviembre] INT NOT NULL,
    [intDiciembre] INT NOT NULL,
    CONSTRAINT [PK_tblProspectosClientes] PRIMARY KEY ([intCdGimnasio], [intSucursal], [intAno], [bitPresupuesto])
);
GO
