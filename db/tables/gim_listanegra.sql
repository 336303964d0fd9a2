-- dbo.gim_listanegra: mapped by gim_listanegra (001_NorriVoCore/src/DAL/gim_listanegra.cs)
CREATE TABLE [dbo].[gim_listanegra] (
    [listneg_floatId] FLOAT NOT NULL,
    [listneg_strNombre] VARCHAR(200) NOT NULL,
    [listneg_strTelefono] VARCHAR(50) NULL,
    [listneg_strDireccion] VARCHAR(200) NULL,
    [listneg_strEmail] VARCHAR(100) NULL,
    [listneg_bitEstado] BIT NOT NULL,
    [listneg_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_listanegra] PRIMARY KEY ([listneg_floatId], [cdgimnasio])
);
GO
