<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Modulo.CreditNotes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_LastCreditNoteNumber"><legend>Próxima nota crédito de la sede</legend>
<input type="button" value="Consultar número" onclick="consultarInforme('LastCreditNoteNumber', '#m_LastCreditNoteNumber')" />
</fieldset>
<fieldset id="m_LoadDetailInvoice"><legend>Líneas de una factura</legend>
<label>Factura <input type="text" data-parametro="fact" /></label>
<label>Resolución <input type="text" data-parametro="iddian" /></label>
<label>Sucursal <input type="number" data-parametro="idsucursal" data-tipo="entero" value="1" /></label>
<input type="button" value="Ver líneas" onclick="consultarInforme('LoadDetailInvoice', '#m_LoadDetailInvoice')" />
</fieldset>
<fieldset id="m_SaveCreditNote"><legend>Nueva nota crédito</legend>
<label>Identificación del cliente <input type="text" data-parametro="conf.ClientID" /></label>
<label>Factura <input type="number" data-parametro="conf.InvoiceID" data-tipo="entero" /></label>
<label>Resolución <input type="number" data-parametro="conf.DianID" data-tipo="entero" /></label>
<label>Concepto (1-5) <input type="number" data-parametro="conf.ConceptCreditNoteID" data-tipo="entero" value="1" /></label>
<label>Valor <input type="text" data-parametro="conf.CreditNoteValue" /></label>
<label>IVA <input type="text" data-parametro="conf.CreditNoteValueIVA" /></label>
<label>Total <input type="text" data-parametro="conf.CreditNoteTotalValue" /></label>
<label>Comentario <input type="text" data-parametro="conf.strComment" /></label>
<label>Líneas <textarea data-parametro="conf.DataCreditNotesDetailSave" data-tipo="json">[{"ProductID":1,"IsProduct":false,"MaxValueCreditNote":100000,"CreditNoteValue":50000,"CreditNoteValueIVA":9500}]</textarea></label>
<input type="button" value="Guardar nota crédito" onclick="consultarInforme('SaveCreditNote', '#m_SaveCreditNote')" />
</fieldset>
<fieldset id="m_GetCreditNotesFilter"><legend>Notas crédito</legend>
<label>Desde <input type="date" data-parametro="fechadesde" /></label>
<label>Hasta <input type="date" data-parametro="fechahasta" /></label>
<label>Número <input type="number" data-parametro="CreditNoteNumber" data-tipo="entero" value="0" /></label>
<label>Factura <input type="number" data-parametro="numerofactura" data-tipo="entero" value="0" /></label>
<label>Identificación del cliente <input type="text" data-parametro="identificacion" /></label>
<input type="button" value="Buscar notas crédito" onclick="consultarInforme('GetCreditNotesFilter', '#m_GetCreditNotesFilter')" />
</fieldset>
<fieldset id="m_ConsultarNotasCreditoDescargar"><legend>Descargar una nota crédito</legend>
<label>Nota crédito <input type="text" data-parametro="NotaCreditoDescargar" /></label>
<label>Sucursal <input type="text" data-parametro="sucursal" value="1" /></label>
<label>Identificación del cliente <input type="text" data-parametro="cc" /></label>
<input type="button" value="Descargar nota crédito" onclick="consultarInforme('ConsultarNotasCreditoDescargar', '#m_ConsultarNotasCreditoDescargar')" />
</fieldset>
<fieldset id="m_getInvoices"><legend>Facturas del cliente</legend>
<label for="getInvoices_cc">cc</label> <input type="text" id="getInvoices_cc" data-parametro="cc" />
<input type="button" value="Facturas del cliente" onclick="consultarInforme('getInvoices', '#m_getInvoices')" />
</fieldset>
<fieldset id="m_GetCreditNotesFilterDetailByInvoice"><legend>Notas crédito de la factura</legend>
<label for="GetCreditNotesFilterDetailByInvoice_Invoice">Invoice</label> <input type="number" id="GetCreditNotesFilterDetailByInvoice_Invoice" data-parametro="Invoice" data-tipo="entero" value="0" />
<label for="GetCreditNotesFilterDetailByInvoice_DianID">DianID</label> <input type="number" id="GetCreditNotesFilterDetailByInvoice_DianID" data-parametro="DianID" data-tipo="entero" value="0" />
<input type="button" value="Notas crédito de la factura" onclick="consultarInforme('GetCreditNotesFilterDetailByInvoice', '#m_GetCreditNotesFilterDetailByInvoice')" />
</fieldset>
<fieldset id="m_LoadDetailInvoiceWithCreditNotes"><legend>Líneas de la factura con sus notas</legend>
<label for="LoadDetailInvoiceWithCreditNotes_fact">fact</label> <input type="text" id="LoadDetailInvoiceWithCreditNotes_fact" data-parametro="fact" />
<label for="LoadDetailInvoiceWithCreditNotes_iddian">iddian</label> <input type="text" id="LoadDetailInvoiceWithCreditNotes_iddian" data-parametro="iddian" />
<input type="button" value="Líneas de la factura con sus notas" onclick="consultarInforme('LoadDetailInvoiceWithCreditNotes', '#m_LoadDetailInvoiceWithCreditNotes')" />
</fieldset>
<fieldset id="m_LoadSpecificCreditNote"><legend>Ver nota crédito</legend>
<label for="LoadSpecificCreditNote_fact">fact</label> <input type="number" id="LoadSpecificCreditNote_fact" data-parametro="fact" data-tipo="entero" value="0" />
<label for="LoadSpecificCreditNote_cnote">cnote</label> <input type="number" id="LoadSpecificCreditNote_cnote" data-parametro="cnote" data-tipo="entero" value="0" />
<input type="button" value="Ver nota crédito" onclick="consultarInforme('LoadSpecificCreditNote', '#m_LoadSpecificCreditNote')" />
</fieldset>
<fieldset id="m_LoadingCreditNoteImp"><legend>Imprimir nota crédito</legend>
<label for="LoadingCreditNoteImp_CreditNoteID">CreditNoteID</label> <input type="number" id="LoadingCreditNoteImp_CreditNoteID" data-parametro="CreditNoteID" data-tipo="entero" value="0" />
<input type="button" value="Imprimir nota crédito" onclick="consultarInforme('LoadingCreditNoteImp', '#m_LoadingCreditNoteImp')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
