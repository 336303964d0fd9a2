-- dbo.ImagenesSucursal: mapped by ImagenesSucursal (001_NorriVoCore/src/DAL/DALControllerGimSoft.designer.cs)
CREATE TABLE [dbo].[ImagenesSucursal] (
    [imgSuc_intPKId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [imgSuc_intFKIdSuc] INT NOT NULL,
    [imgSuc_strNombreImg] VARCHAR(MAX) NULL,
    [imgSuc_bitPrincipal] BIT NOT NULL,
    [stateImg] BIT NULL,
    [imgSuc_strCreatedUser] VARCHAR(50) NULL,
    [imgSuc_dtmCreatedDate] DATETIME NULL,
    [imgSuc_strModifiedUser] VARCHAR(50) NULL,
    [imgSuc_dtmModifiedDate] DATETIME NULL,
    CONSTRAINT [PK_ImagenesSucursal] PRIMARY KEY ([imgSuc_intPKId])
);
GO
