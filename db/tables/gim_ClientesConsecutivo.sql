-- dbo.gim_ClientesConsecutivo: mapped by gim_ClientesConsecutivo (001_NorriVoCore/src/DAL/gim_ClientesConsecutivo.cs)
CREATE TABLE [dbo].[gim_ClientesConsecutivo] (
    [clicons_id] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [idConsecutivo] INT IDENTITY(1,1) NOT NULL,
    [bool_modificado_replica] BIT NULL,
    [cons_modificado] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_ClientesConsecutivo] PRIMARY KEY ([clicons_id], [cdgimnasio])
);
GO
