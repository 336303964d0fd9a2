<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_AnswerTokenize" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<script>
// The page's own script: back from the gateway, the reference of its address (ref) fills the field and the card's result is asked at once.
$(function () {
    var ref = (/[?&]ref=([^&]*)/i.exec(location.search) || [])[1];
    if (ref) { $('#GetDataTransaction_referencia').val(decodeURIComponent(ref)); consultarInforme('GetDataTransaction', '#m_GetDataTransaction'); }
});
</script>
<div id="resultadoInforme"></div>
<fieldset id="m_GetDataTransaction"><legend>GetDataTransaction</legend>
<label for="GetDataTransaction_referencia">referencia</label> <input type="text" id="GetDataTransaction_referencia" data-parametro="referencia" />
<input type="button" value="GetDataTransaction" onclick="consultarInforme('GetDataTransaction', '#m_GetDataTransaction')" />
</fieldset>
</asp:Content>
