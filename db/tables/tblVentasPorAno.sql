-- dbo.tblVentasPorAno: mapped by tblVentasPorAno (001_NorriVoCore/src/DAL/taelGym.designer.cs)
CREATE TABLE [dbo].[tblVentasPorAno] (
    [intCdGimnasio] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [intAno] INT NOT NULL,
    [bitPresupuesto] BIT NOT NULL,
    [fltEnero] FLOAT NOT NULL,
    [fltFebrero] FLOAT NOT NULL,
    [fltMarzo] FLOAT NOT NULL,
    [fltAbril] FLOAT NOT NULL,
    [fltMayo] FLOAT NOT NULL,
    [fltJunio] FLOAT NOT NULL,
    [fltJulio] FLOAT NOT NULL,
    [fltAgosto] FLOAT NOT NULL,
    [fltSeptiembre] FLOAT NOT NULL,
    [fltOctubre] FLOAT NOT NULL,
    [fltNoviembre] FLOAT NOT NULL,
    [fltDiciembre] FLOAT NOT NULL,
    CONSTRAINT [PK_tblVentasPorAno] PRIMARY KEY ([intCdGimnasio], [intSucursal], [intAno], [bitPresupuesto])
);
GO
