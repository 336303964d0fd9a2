-- dbo.tbl_Caja_Control: mapped by tbl_Caja_Control (001_NorriVoCore/src/DAL/tbl_Caja_Control.cs)
CREATE TABLE [dbo].[tbl_Caja_Control] (
    [idControlCaja] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [identificacionEmpleado] INT NOT NULL,
    [fechaControl] DATETIME NULL,
    CONSTRAINT [PK_tbl_Caja_Control] PRIMARY KEY ([idControlCaja])
);
GO
