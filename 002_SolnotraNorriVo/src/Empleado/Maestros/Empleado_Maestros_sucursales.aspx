<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Maestros.Empleado_Maestros_sucursales" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<button id="btnExport" runat="server">Exportar</button>
<h3>Sucursales</h3>
<table id="listaSucursales"></table>
<div id="formSucursal" style="display:none">
<label>Sucursal <input id="txtNombreSucursal" /></label>
<label>Resolución de facturación web <input id="txtDianWeb" type="number" /></label>
<label>Resolución de facturación no electrónica <input id="txtDianNoElectronica" type="number" /></label>
<button type="button" id="btnGuardarSucursal" onclick="guardarSucursal()">Guardar</button>
</div>
<div id="mensajeSucursal"></div>
<script>
// The gym's branches (cargarSucursales); one opened with cargarEditarSucursales and saved with guardarSucursalUpdate, which
// takes every field of the branch: those the form does not show go back as the branch has them.
var sucursal = null;
function llamar(metodo, datos) {
    return $.ajax({ type: 'POST', url: 'Empleado_Maestros_sucursales.aspx/' + metodo, data: JSON.stringify(datos || {}), contentType: 'application/json; charset=utf-8', dataType: 'json' });
}
function cargarSucursales() {
    llamar('cargarSucursales').done(function (r) {
        $('#listaSucursales').html($.map(r.d || [], function (s) {
            return '<tr><td>' + s.codigo + '</td><td>' + $('<span>').text(s.nombre).html() + '</td><td><button type="button" onclick="editarSucursal(' + s.idRegistro + ')">Editar</button></td></tr>';
        }).join(''));
    });
}
function editarSucursal(id) {
    llamar('cargarEditarSucursales', { id: id }).done(function (r) {
        sucursal = r.d;
        $('#txtNombreSucursal').val(sucursal.name); $('#txtDianWeb').val(sucursal.dianWebId); $('#txtDianNoElectronica').val(sucursal.intfkCodigoDianNoElectronica);
        $('#formSucursal').show();
    });
}
function guardarSucursal() {
    var s = sucursal;
    var datos = { insertar: false, suc_intpkIdentificacion: s.id, suc_strfkGimnasioNit: s.gymNit, suc_strCodigo: s.codigo, suc_strNombre: $('#txtNombreSucursal').val(),
        suc_strDireccion: s.address, suc_strTelefono: s.phone, suc_strfkEmpleado: s.employeeId, suc_intfkCodigoDian: s.dianId || 0, suc_intfkCodigoDianWeb: +$('#txtDianWeb').val() || 0,
        suc_bitActiva: s.active, suc_strDescripcionCampo1: s.field1, suc_strDescripcionCampo2: s.field2, suc_strDescripcionCampo3: s.field3,
        suc_strCodInfraestructuraCob: s.infraestructureId, suc_strIDCentro_TG: s.centerTGId, suc_strToken_TG: s.tokenTG, suc_Departamento: s.departmentId || 0,
        suc_Ciudad: s.cityId || 0, suc_Pais: s.countryId || 0, suc_strCodCompInterfazCont: s.codIntC, suc_dtmFechaApertura: s.txtfechaApert || '', suc_strCodCentroCostos: s.codcentC,
        div_intId: s.divisa || 0, GuardarImprimeFactura: s.imprime, swPreapertura: s.swPreapertura, healthAdministratorEntityCode: s.healthAdministratorEntityCode,
        nameHealthAdministratorEntity: s.nameHealthAdministratorEntity, codeHealthServiceProvider: s.codeHealthServiceProvider, suc_strMediosDePago: s.paymentMethods,
        suc_strHorario: s.schedule, applyCommissionDA: s.applyCommissionDebitAccount, commissionDAId: s.commissionDebitAccountId || 0,
        EstablishmentInvoiceNumber: s.EstablishmentInvoiceNumber, apiTokenForTechnologicalSupplier: s.apiTokenForTechnologicalSupplier,
        intCodigoConfNotaCredito: s.intCodigoConfNotaCredito || 0, barrio: s.barrioId || 0, localidad: s.localidadId || 0,
        intfkCodigoDianNoElectronica: +$('#txtDianNoElectronica').val() || 0, intFkIdDocumentoSoporte: s.intFkIdDocumentoSoporte || 0, hora: s.endHour || '00:00' };
    llamar('guardarSucursalUpdate', { SupdSav: datos })
        .done(function (r) { $('#mensajeSucursal').text((r.d || '').replace(/^[^,]*,/, '')); cargarSucursales(); })
        .fail(function (x) { $('#mensajeSucursal').text((x.responseJSON && x.responseJSON.Message) || 'Error al guardar'); });
}
$(cargarSucursales);
</script>
</asp:Content>
