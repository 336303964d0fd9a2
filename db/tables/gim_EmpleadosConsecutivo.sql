-- dbo.gim_EmpleadosConsecutivo: mapped by gim_EmpleadosConsecutivo (001_NorriVoCore/src/DAL/gim_EmpleadosConsecutivo.cs)
CREATE TABLE [dbo].[gim_EmpleadosConsecutivo] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [cons_id] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_gim_EmpleadosConsecutivo] PRIMARY KEY ([cons_id])
);
GO
