-- dbo.ConfigDetailAdditionalCashingToAdmin: mapped by ConfigDetailAdditionalCashingToAdmin (001_NorriVoCore/src/DAL/ConfigDetailAdditionalCashingToAdmin.cs)
CREATE TABLE [dbo].[ConfigDetailAdditionalCashingToAdmin] (
    [nro_cobro] INT NOT NULL,
    [cobro_adi_sucursal] INT NOT NULL,
    [afc_intId] INT NOT NULL,
    [cdaca_strModifiedUser] VARCHAR(100) NOT NULL,
    [cdaca_dtmModifiedDate] DATETIME NOT NULL,
    [cdaca_bitModified] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_ConfigDetailAdditionalCashingToAdmin] PRIMARY KEY ([nro_cobro], [cobro_adi_sucursal], [afc_intId], [cdgimnasio])
);
GO
