-- dbo.gim_DetallePlanesMetodosPago: mapped by gim_DetallePlanesMetodosPago (001_NorriVoCore/src/DAL/AlleNorware.designer.cs)
CREATE TABLE [dbo].[gim_DetallePlanesMetodosPago] (
    [dpm_strAplicativo] VARCHAR(10) NOT NULL,
    [dpm_fkintMetodoPago] INT NOT NULL,
    [dpm_fkintFormaPago] INT NOT NULL,
    [dpm_fkintPlan] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [dpm_modificado] BIT NULL,
    CONSTRAINT [PK_gim_DetallePlanesMetodosPago] PRIMARY KEY ([dpm_strAplicativo], [dpm_fkintMetodoPago], [dpm_fkintFormaPago], [dpm_fkintPlan], [cdgimnasio])
);
GO
