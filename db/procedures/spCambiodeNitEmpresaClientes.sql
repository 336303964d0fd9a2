-- dbo.spCambiodeNitEmpresaClientes: a client company's NIT (its unique identifier) changed from @NitAnterior to
-- @NitNuevo (PlanesEmpresasClientesBll.spCambiodeNitEmpresaClientes; Empleado/Administracion/
-- Empleado_Administracion_EmpresasClientes, after the company and its plans and additional charges are saved under the
-- new NIT). Without @tipo: the clients of the company, and its plans and additional charges still under the old NIT
-- (but those already saved under the new one), take the new NIT, and one row tells the page that the NIT changed
-- throughout (no row when both NITs are the same). @tipo 'Update': the company's own NIT columns take the new NIT.
CREATE PROCEDURE dbo.spCambiodeNitEmpresaClientes
    @cdgimnasio INT,
    @NitNuevo VARCHAR(50),
    @NitAnterior VARCHAR(50),
    @tipo VARCHAR(20) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    IF @tipo = 'Update'
    BEGIN
        UPDATE dbo.gim_empresasclientes SET RealNIT = @NitNuevo
        WHERE cdgimnasio = @cdgimnasio AND RealNIT = @NitAnterior;
        UPDATE dbo.gim_empresasclientes SET emprcli_strNit = @NitNuevo
        WHERE cdgimnasio = @cdgimnasio AND emprcli_strNit = @NitAnterior;
        RETURN;
    END
    IF @NitNuevo = @NitAnterior RETURN;

    UPDATE dbo.gim_clientes SET cli_empresasclientes = @NitNuevo
    WHERE cdgimnasio = @cdgimnasio AND cli_empresasclientes = @NitAnterior;
    DELETE FROM dbo.gim_empresasclientes_DetallePlanes
    WHERE cdgimnasio = @cdgimnasio AND emprcliDP_FKstrNit = @NitAnterior
      AND emprcliDP_FKpla_codigo IN (SELECT n.emprcliDP_FKpla_codigo FROM dbo.gim_empresasclientes_DetallePlanes n
                                     WHERE n.cdgimnasio = @cdgimnasio AND n.emprcliDP_FKstrNit = @NitNuevo);
    UPDATE dbo.gim_empresasclientes_DetallePlanes SET emprcliDP_FKstrNit = @NitNuevo
    WHERE cdgimnasio = @cdgimnasio AND emprcliDP_FKstrNit = @NitAnterior;
    DELETE FROM dbo.gim_empresasclientes_DetalleCobroAdicional
    WHERE cdgimnasio = @cdgimnasio AND FKstrNit = @NitAnterior
      AND FKcodigoCobro IN (SELECT n.FKcodigoCobro FROM dbo.gim_empresasclientes_DetalleCobroAdicional n
                            WHERE n.cdgimnasio = @cdgimnasio AND n.FKstrNit = @NitNuevo);
    UPDATE dbo.gim_empresasclientes_DetalleCobroAdicional SET FKstrNit = @NitNuevo
    WHERE cdgimnasio = @cdgimnasio AND FKstrNit = @NitAnterior;

    SELECT @NitAnterior AS NitAnterior, @NitNuevo AS NitNuevo;
END
GO
