-- dbo.spInsertarPlanesEspecialesRALTEROToSYLATO: a courtesy / special plan of a client (gim_planes_usuario_especiales)
-- that the gym's desktop system sends to the web and the web does not have yet (PlanesUsuarioEspecialBll, from
-- WSComunicaNetVigente.InsertarModificarRetornarPlanesUsuariosEspeciales and ...DT; also mapped on the data context).
-- One parameter a column, named as the callers send them (the column without underscores; @idgimnasio is the gym);
-- the row arrives as already synchronised (the callers send @plusumodificado 0), with every branch's replica mark;
-- an absent DIAN code is stored as 0, as ...DT sends it (the member's home converts it).
CREATE PROCEDURE dbo.spInsertarPlanesEspecialesRALTEROToSYLATO
    @idgimnasio INT = NULL,
    @plusuNumeroFact FLOAT = NULL,
    @plusuFechaCompra DATETIME = NULL,
    @plusuIdentifiCliente VARCHAR(15) = NULL,
    @plusuCodigoPlan INT = NULL,
    @plusuTiqDisponible INT = NULL,
    @plusuFechaVcto SMALLDATETIME = NULL,
    @plusudescuento INT = NULL,
    @plusuidentifidesc FLOAT = NULL,
    @plusuusuario VARCHAR(15) = NULL,
    @plusuestimpreso BIT = NULL,
    @plusuestcopia BIT = NULL,
    @plusuestanulada BIT = NULL,
    @plusudescripcanulada VARCHAR(2000) = NULL,
    @plusufechaanulada DATETIME = NULL,
    @plusuusuarioanula FLOAT = NULL,
    @plusuavisado BIT = NULL,
    @plusuvalor FLOAT = NULL,
    @plusuformapago NVARCHAR(5) = NULL,
    @plusuidentifibeca FLOAT = NULL,
    @plususucursal INT = NULL,
    @plusunuevafactura FLOAT = NULL,
    @plusuvaloriva FLOAT = NULL,
    @plusufechainicio SMALLDATETIME = NULL,
    @plusucantidad INT = NULL,
    @plusudiascongelados INT = NULL,
    @plusumotivodescuento INT = NULL,
    @plusumodificado INT = NULL,
    @plususede INT = NULL,
    @plusunumerofacttitular FLOAT = NULL,
    @plusuintcantidadtotaltiquetes INT = NULL,
    @plusubitEsConvenio BIT = NULL,
    @plusubitCambioPlan BIT = NULL,
    @plusuintturno SMALLINT = NULL,
    @plusuintfkSucursalPlan INT = NULL,
    @boolmodificadoreplica BIT = NULL,
    @plusupuntosdisponibles INT = NULL,
    @plusucomnumero INT = NULL,
    @plusuempresasclientes VARCHAR(50) = NULL,
    @plusubitAbonado BIT = NULL,
    @plusubitBolsaDinero BIT = NULL,
    @plusucomercial FLOAT = NULL,
    @plusustrAutorizacion VARCHAR(50) = NULL,
    @plusubitregistroonline BIT = NULL,
    @plusufechaautoriza DATETIME = NULL,
    @plusuempautoriza FLOAT = NULL,
    @plusubitautoriza BIT = NULL,
    @plusufkdiacodigo INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    INSERT INTO dbo.gim_planes_usuario_especiales (cdgimnasio, plusu_numero_fact, plusu_fecha_compra, plusu_identifi_cliente, plusu_codigo_plan, plusu_tiq_disponible, plusu_fecha_vcto, plusu_descuento, plusu_identifi_desc, plusu_usuario, plusu_est_impreso, plusu_est_copia, plusu_est_anulada, plusu_descripc_anulada, plusu_fecha_anulada, plusu_usuario_anula, plusu_avisado, plusu_valor, plusu_forma_pago, plusu_identifi_beca, plusu_sucursal, plusu_nueva_factura, plusu_valor_iva, plusu_fecha_inicio, plusu_cantidad, plusu_dias_congelados, plusu_motivo_descuento, plusu_modificado, plusu_sede, plusu_numero_fact_titular, plusu_intcantidadtotaltiquetes, plusu_bitEsConvenio, plusu_bitCambioPlan, plusu_intturno, plusu_intfkSucursalPlan, bool_modificado_replica, plusu_puntosdisponibles, plusu_com_numero, plusu_empresasclientes, plusu_bitAbonado, plusu_bitBolsaDinero, plusu_comercial, plusu_strAutorizacion, plusu_bitregistroonline, plusu_fecha_autoriza, plusu_emp_autoriza, plusu_bit_autoriza, plusu_fkdia_codigo, bits_replica)
    VALUES (@idgimnasio, @plusuNumeroFact, @plusuFechaCompra, @plusuIdentifiCliente, @plusuCodigoPlan, @plusuTiqDisponible, @plusuFechaVcto, @plusudescuento, @plusuidentifidesc, @plusuusuario, @plusuestimpreso, @plusuestcopia, @plusuestanulada, @plusudescripcanulada, @plusufechaanulada, @plusuusuarioanula, @plusuavisado, @plusuvalor, @plusuformapago, @plusuidentifibeca, @plususucursal, @plusunuevafactura, @plusuvaloriva, @plusufechainicio, @plusucantidad, @plusudiascongelados, @plusumotivodescuento, @plusumodificado, @plususede, @plusunumerofacttitular, @plusuintcantidadtotaltiquetes, @plusubitEsConvenio, @plusubitCambioPlan, @plusuintturno, @plusuintfkSucursalPlan, @boolmodificadoreplica, @plusupuntosdisponibles, @plusucomnumero, @plusuempresasclientes, @plusubitAbonado, @plusubitBolsaDinero, @plusucomercial, @plusustrAutorizacion, @plusubitregistroonline, @plusufechaautoriza, @plusuempautoriza, @plusubitautoriza, ISNULL(@plusufkdiacodigo, 0), '111111111111111111111111111111');
END
GO
