<%@ Page Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Autoregistro.Autoregistro_DebitAccount" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>NorriVo</title>
<script src="/javascript/jquery/jquery.min.js"></script><script src="/Scripts/mensajes.js"></script><script src="/Scripts/informes.js"></script>
<script>
// The page's own script. The page's web methods read the page's own query string (id, rn, SucId, PlanId, ClienteId, ...): its calls carry it.
$.ajaxPrefilter(function (o) { if (o.url.indexOf(location.pathname + '/') === 0) o.url += location.search; });
// The gym of the page's address (id) fills the fields of the parameters that take it.
$(function () {
    var id = (/[?&]id=(\d+)/i.exec(location.search) || [])[1];
    if (id) $('[data-parametro]').filter(function () { return /^(cdgimnasio|gymId|cdgym|cdGym|gym|IdGym|idgym|datosRegistro\.cdgimnasio)$/.test($(this).attr('data-parametro')); }).val(id);
});
</script>
</head>
<body>
<form id="form1" runat="server">
<div id="resultadoInforme"></div>
<fieldset id="m_getDataInitialDebitAccount"><legend>getDataInitialDebitAccount</legend>
<input type="button" value="getDataInitialDebitAccount" onclick="consultarInforme('getDataInitialDebitAccount', '#m_getDataInitialDebitAccount')" />
</fieldset>
<fieldset id="m_saveDebitAccount"><legend>saveDebitAccount</legend>
<label for="saveDebitAccount_debitAccount_holderIdType">debitAccount.holderIdType</label> <input type="number" id="saveDebitAccount_debitAccount_holderIdType" data-parametro="debitAccount.holderIdType" data-tipo="entero" value="0" />
<label for="saveDebitAccount_debitAccount_holderID">debitAccount.holderID</label> <input type="text" id="saveDebitAccount_debitAccount_holderID" data-parametro="debitAccount.holderID" />
<label for="saveDebitAccount_debitAccount_holderName">debitAccount.holderName</label> <input type="text" id="saveDebitAccount_debitAccount_holderName" data-parametro="debitAccount.holderName" />
<label for="saveDebitAccount_debitAccount_clientID">debitAccount.clientID</label> <input type="text" id="saveDebitAccount_debitAccount_clientID" data-parametro="debitAccount.clientID" />
<label for="saveDebitAccount_debitAccount_bankID">debitAccount.bankID</label> <input type="number" id="saveDebitAccount_debitAccount_bankID" data-parametro="debitAccount.bankID" data-tipo="entero" value="0" />
<label for="saveDebitAccount_debitAccount_accountType">debitAccount.accountType</label> <input type="number" id="saveDebitAccount_debitAccount_accountType" data-parametro="debitAccount.accountType" data-tipo="entero" value="0" />
<label for="saveDebitAccount_debitAccount_numberAccount">debitAccount.numberAccount</label> <input type="text" id="saveDebitAccount_debitAccount_numberAccount" data-parametro="debitAccount.numberAccount" />
<label for="saveDebitAccount_debitAccount_confirmNumberAccount">debitAccount.confirmNumberAccount</label> <input type="text" id="saveDebitAccount_debitAccount_confirmNumberAccount" data-parametro="debitAccount.confirmNumberAccount" />
<input type="button" value="saveDebitAccount" onclick="consultarInforme('saveDebitAccount', '#m_saveDebitAccount')" />
</fieldset>
</form>
</body>
</html>

