-- dbo.spReservarCitaMedica: books a medical appointment (AbstractEntityDataContext function returning int; callers:
-- CitasBll insertarCita, insertarCitaAPI, GuardarCitaListadoAR, from Medisoft/Citas AsignarCitas and the member's
-- appointment pages). Writes the tblCitas row of the parameters (active) and returns its intPkCita; returns 0, writing
-- nothing, when the professional already has an appointment of the gym, not cancelled, that day overlapping those hours
-- (the callers then say "Ya existe una cita reservada para está fecha y hora").
CREATE PROCEDURE dbo.spReservarCitaMedica
    @bitAtendida BIT,
    @bitCancelada BIT,
    @datFechaCita DATETIME,
    @timHoraInicialCita TIME,
    @timHoraFinalCita TIME,
    @intEmpresa INT,
    @strIdentificacionPaciente VARCHAR(15),
    @strIdentificacionEmpleado VARCHAR(15),
    @intIdSucursal INT,
    @datFechaCreacion DATETIME,
    @strUsuarioCreacion VARCHAR(50),
    @strEstado VARCHAR(50)
AS
BEGIN
    SET NOCOUNT ON;

    IF EXISTS (SELECT 1 FROM dbo.tblCitas C
                WHERE C.intEmpresa = @intEmpresa AND C.strIdentificacionEmpleado = @strIdentificacionEmpleado
                  AND CAST(C.datFechaCita AS DATE) = CAST(@datFechaCita AS DATE) AND C.bitCancelada = 0
                  AND C.timHoraInicialCita < @timHoraFinalCita AND C.timHoraFinalCita > @timHoraInicialCita)
        RETURN 0;

    INSERT INTO dbo.tblCitas (strIdentificacionEmpleado, strIdentificacionPaciente, datFechaCita, timHoraInicialCita, timHoraFinalCita,
                              bitCancelada, bitAtendida, intEmpresa, intIdSucursal, bitActivo, strUsuarioCreacion, datFechaCreacion, strEstado)
    VALUES (@strIdentificacionEmpleado, @strIdentificacionPaciente, @datFechaCita, @timHoraInicialCita, @timHoraFinalCita,
            ISNULL(@bitCancelada, 0), ISNULL(@bitAtendida, 0), @intEmpresa, @intIdSucursal, 1, ISNULL(@strUsuarioCreacion, ''),
            ISNULL(@datFechaCreacion, GETDATE()), @strEstado);

    RETURN SCOPE_IDENTITY();
END
GO
