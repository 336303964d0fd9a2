-- dbo.AppStreamingClass: mapped by AppStreamingClass (001_NorriVoCore/src/DAL/DataCntDataContext.designer.cs)
CREATE TABLE [dbo].[AppStreamingClass] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NULL,
    [url] VARCHAR(MAX) NULL,
    [cdhorario_clase] INT NULL,
    [state] BIT NULL,
    [date] DATETIME NULL,
    [bitSoloClienteConReserva] BIT NULL,
    [bitClienteConPlanAsociado] BIT NULL,
    [bitClienteconPlanvig] BIT NULL,
    [bitCrearConfigAllenor] BIT NULL,
    CONSTRAINT [PK_AppStreamingClass] PRIMARY KEY ([id])
);
GO
