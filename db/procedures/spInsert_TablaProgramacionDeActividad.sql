-- dbo.spInsert_TablaProgramacionDeActividad: saves the activities of a promotional-code campaign programmed for its
-- clients (Empleado/Comercial/Actividades2 saveProgramActivitiesNewCodigoPromocional), sent as @tablaProgAct with the
-- same columns as spInsertgim_ModComProgramActividad's (its table type dbo.ttModComProgramActividad).
CREATE PROCEDURE dbo.spInsert_TablaProgramacionDeActividad
    @tablaProgAct dbo.ttModComProgramActividad READONLY
AS
BEGIN
    INSERT INTO dbo.gim_ModComProgramActividad (cdgimnasio, cli_identifi, dtmfechaCreacion, intprioridad, inttipoActividad, strObjetivo, dtmfechaComprom, inttiempoActividad, intalerta, emp_identifi, estado, strresultado, bitrenueva, strrazonRenueva, intposponerAlerta, bitAutomatico, intPlantillaAutom, bitenvioAlerta, dtmEnvioAlerta, bitenvioEmailAutom, dtmEnvioEmailAutom, intPeriodicidad, dtmPosponerAlerta, intSucursal, cam_id, strNombreActividad, tipo_categoria)
    SELECT cdgimnasio, cli_identifi, dtmfechaCreacion, intprioridad, inttipoActividad, strObjetivo, dtmfechaComprom, inttiempoActividad, intalerta, emp_identifi, estado, strresultado, bitrenueva, strrazonRenueva, intposponerAlerta, bitAutomatico, intPlantillaAutom, bitenvioAlerta, dtmEnvioAlerta, bitenvioEmailAutom, dtmEnvioEmailAutom, intPeriodicidad, dtmPosponerAlerta, intSucursal, cam_id, strNombreActividad, tipo_categoria
    FROM @tablaProgAct;
END
GO
