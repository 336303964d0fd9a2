<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_AnswerTokenize" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>Resultado de la transacción</h3>
<p>Referencia <input type="text" id="txtReferencia" /> <input type="button" value="Consultar transacción" onclick="consultar()" /></p>
<table id="tblTransaccion"></table>
<script type="text/javascript">
  // The gateway returns here with the transaction's reference (?ref=); GetDataTransaction(referencia) answers its result.
  function consultar() {
    $.ajax({ type: 'POST', url: location.pathname + '/GetDataTransaction', data: JSON.stringify({ referencia: $('#txtReferencia').val() }), contentType: 'application/json; charset=utf-8', dataType: 'json' })
      .done(function (r) {
        var t = $('#tblTransaccion').empty();
        $.each(r.d || {}, function (k, v) { if (k != '__type' && v != null && v !== '') t.append($('<tr>').append($('<th>').text(k)).append($('<td>').text(v))); });
      })
      .fail(function (x) { abrirError('Error', x.responseJSON && x.responseJSON.Message ? x.responseJSON.Message : x.statusText); });
  }
  var ref = /[?&]ref=([^&]*)/i.exec(location.search);
  if (ref) { $('#txtReferencia').val(decodeURIComponent(ref[1])); $(consultar); }
</script>
</asp:Content>
