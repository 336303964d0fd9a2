-- dbo.tbl_MvtoActividad: mapped by tbl_MvtoActividad (001_NorriVoCore/src/DAL/DataClasses2.cs)
CREATE TABLE [dbo].[tbl_MvtoActividad] (
    [datFechaCreacion] DATETIME NOT NULL,
    [cdempleado] INT NOT NULL,
    [strResultado] NVARCHAR(MAX) NOT NULL,
    [estado] INT NOT NULL,
    [bitRenueva] BIT NULL,
    [strPorque] NVARCHAR(MAX) NULL,
    [intMvto_Actividad] INT IDENTITY(1,1) NOT NULL,
    [intFkIdModComProgramaActividad] INT NOT NULL,
    [dtmFechaPospuesta] DATETIME NULL,
    CONSTRAINT [PK_tbl_MvtoActividad] PRIMARY KEY ([intMvto_Actividad])
);
GO
