-- dbo.spInsertgim_ModComProgramActividad: saves the commercial activities programmed for many clients at once
-- (Empleado/Empleado_ModComProgramActividad, Empleado/Comercial/Empleado_Comercial_Actividades and Actividades2,
-- ModComProgramActividadBll.InsertTable). The callers send @tablaProgAct, a DataTable whose columns are
-- gim_ModComProgramActividad's properties in their order but the key IntID; a table-valued parameter's columns go by
-- position, so its table type (dbo.ttModComProgramActividad, also spInsert_TablaProgramacionDeActividad's) lists the
-- table's columns in that order.
CREATE TYPE dbo.ttModComProgramActividad AS TABLE (
    [cdgimnasio] INT NOT NULL,
    [cli_identifi] VARCHAR(15) NOT NULL,
    [dtmfechaCreacion] DATETIME NOT NULL,
    [intprioridad] INT NOT NULL,
    [inttipoActividad] INT NOT NULL,
    [strObjetivo] NVARCHAR(MAX) NULL,
    [dtmfechaComprom] DATETIME NOT NULL,
    [inttiempoActividad] INT NOT NULL,
    [intalerta] INT NULL,
    [emp_identifi] VARCHAR(15) NOT NULL,
    [estado] INT NOT NULL,
    [strresultado] NVARCHAR(MAX) NULL,
    [bitrenueva] BIT NOT NULL,
    [strrazonRenueva] NVARCHAR(MAX) NULL,
    [intposponerAlerta] INT NULL,
    [bitAutomatico] BIT NOT NULL,
    [intPlantillaAutom] INT NULL,
    [bitenvioAlerta] BIT NULL,
    [dtmEnvioAlerta] DATETIME NULL,
    [bitenvioEmailAutom] BIT NULL,
    [dtmEnvioEmailAutom] DATETIME NULL,
    [intPeriodicidad] INT NULL,
    [dtmPosponerAlerta] DATETIME NULL,
    [intSucursal] INT NOT NULL,
    [cam_id] INT NULL,
    [strNombreActividad] VARCHAR(MAX) NULL,
    [tipo_categoria] VARCHAR(MAX) NULL
);
GO
CREATE PROCEDURE dbo.spInsertgim_ModComProgramActividad
    @tablaProgAct dbo.ttModComProgramActividad READONLY
AS
BEGIN
    INSERT INTO dbo.gim_ModComProgramActividad (cdgimnasio, cli_identifi, dtmfechaCreacion, intprioridad, inttipoActividad, strObjetivo, dtmfechaComprom, inttiempoActividad, intalerta, emp_identifi, estado, strresultado, bitrenueva, strrazonRenueva, intposponerAlerta, bitAutomatico, intPlantillaAutom, bitenvioAlerta, dtmEnvioAlerta, bitenvioEmailAutom, dtmEnvioEmailAutom, intPeriodicidad, dtmPosponerAlerta, intSucursal, cam_id, strNombreActividad, tipo_categoria)
    SELECT cdgimnasio, cli_identifi, dtmfechaCreacion, intprioridad, inttipoActividad, strObjetivo, dtmfechaComprom, inttiempoActividad, intalerta, emp_identifi, estado, strresultado, bitrenueva, strrazonRenueva, intposponerAlerta, bitAutomatico, intPlantillaAutom, bitenvioAlerta, dtmEnvioAlerta, bitenvioEmailAutom, dtmEnvioEmailAutom, intPeriodicidad, dtmPosponerAlerta, intSucursal, cam_id, strNombreActividad, tipo_categoria
    FROM @tablaProgAct;
END
GO
