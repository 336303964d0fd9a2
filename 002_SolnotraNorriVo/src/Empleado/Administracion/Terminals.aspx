<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Terminals" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetTerminalTypes"><legend>GetTerminalTypes</legend>
<input type="button" value="GetTerminalTypes" onclick="consultarInforme('GetTerminalTypes', '#m_GetTerminalTypes')" />
</fieldset>
<fieldset id="m_GetDialTypes"><legend>GetDialTypes</legend>
<input type="button" value="GetDialTypes" onclick="consultarInforme('GetDialTypes', '#m_GetDialTypes')" />
</fieldset>
<fieldset id="m_GetTerminals"><legend>GetTerminals</legend>
<label for="GetTerminals_branchId">branchId</label> <input type="number" id="GetTerminals_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<label for="GetTerminals_name">name</label> <input type="text" id="GetTerminals_name" data-parametro="name" />
<label for="GetTerminals_ipAddress">ipAddress</label> <input type="text" id="GetTerminals_ipAddress" data-parametro="ipAddress" />
<label for="GetTerminals_terminalType">terminalType</label> <input type="number" id="GetTerminals_terminalType" data-parametro="terminalType" data-tipo="entero" value="0" />
<input type="button" value="GetTerminals" onclick="consultarInforme('GetTerminals', '#m_GetTerminals')" />
</fieldset>
<fieldset id="m_GetTerminalsList"><legend>GetTerminalsList</legend>
<input type="button" value="GetTerminalsList" onclick="consultarInforme('GetTerminalsList', '#m_GetTerminalsList')" />
</fieldset>
<fieldset id="m_GetTerminal"><legend>GetTerminal</legend>
<label for="GetTerminal_terminalId">terminalId</label> <input type="number" id="GetTerminal_terminalId" data-parametro="terminalId" data-tipo="entero" value="0" />
<label for="GetTerminal_branchId">branchId</label> <input type="number" id="GetTerminal_branchId" data-parametro="branchId" data-tipo="entero" value="0" />
<input type="button" value="GetTerminal" onclick="consultarInforme('GetTerminal', '#m_GetTerminal')" />
</fieldset>
<fieldset id="m_SaveTerminal"><legend>SaveTerminal</legend>
<label for="SaveTerminal_terminal_terminalId">terminalId</label> <input type="number" id="SaveTerminal_terminal_terminalId" data-parametro="terminal.terminalId" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_gymId">gymId</label> <input type="number" id="SaveTerminal_terminal_gymId" data-parametro="terminal.gymId" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_branchId">branchId</label> <input type="number" id="SaveTerminal_terminal_branchId" data-parametro="terminal.branchId" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_branchName">branchName</label> <input type="text" id="SaveTerminal_terminal_branchName" data-parametro="terminal.branchName" />
<label for="SaveTerminal_terminal_ipAddress">ipAddress</label> <input type="text" id="SaveTerminal_terminal_ipAddress" data-parametro="terminal.ipAddress" />
<label for="SaveTerminal_terminal_toExit">toExit</label> <input type="checkbox" id="SaveTerminal_terminal_toExit" data-parametro="terminal.toExit" />
<label for="SaveTerminal_terminal_forEntryAndExit">forEntryAndExit</label> <input type="checkbox" id="SaveTerminal_terminal_forEntryAndExit" data-parametro="terminal.forEntryAndExit" />
<label for="SaveTerminal_terminal_timeWaitAnswerReplicate">timeWaitAnswerReplicate</label> <input type="number" id="SaveTerminal_terminal_timeWaitAnswerReplicate" data-parametro="terminal.timeWaitAnswerReplicate" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_terminalType">terminalType</label> <input type="number" id="SaveTerminal_terminal_terminalType" data-parametro="terminal.terminalType" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_terminalTypeDescription">terminalTypeDescription</label> <input type="text" id="SaveTerminal_terminal_terminalTypeDescription" data-parametro="terminal.terminalTypeDescription" />
<label for="SaveTerminal_terminal_cardMode">cardMode</label> <input type="checkbox" id="SaveTerminal_terminal_cardMode" data-parametro="terminal.cardMode" />
<label for="SaveTerminal_terminal_port">port</label> <input type="text" id="SaveTerminal_terminal_port" data-parametro="terminal.port" />
<label for="SaveTerminal_terminal_speedPort">speedPort</label> <input type="number" id="SaveTerminal_terminal_speedPort" data-parametro="terminal.speedPort" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_name">name</label> <input type="text" id="SaveTerminal_terminal_name" data-parametro="terminal.name" />
<label for="SaveTerminal_terminal_state">state</label> <input type="checkbox" id="SaveTerminal_terminal_state" data-parametro="terminal.state" />
<label for="SaveTerminal_terminal_updateState">updateState</label> <input type="checkbox" id="SaveTerminal_terminal_updateState" data-parametro="terminal.updateState" />
<label for="SaveTerminal_terminal_dialTypeId">dialTypeId</label> <input type="number" id="SaveTerminal_terminal_dialTypeId" data-parametro="terminal.dialTypeId" data-tipo="entero" value="0" />
<label for="SaveTerminal_terminal_idZona">idZona</label> <input type="text" id="SaveTerminal_terminal_idZona" data-parametro="terminal.idZona" />
<label for="SaveTerminal_terminal_snTerminal">snTerminal</label> <input type="text" id="SaveTerminal_terminal_snTerminal" data-parametro="terminal.snTerminal" />
<input type="button" value="SaveTerminal" onclick="consultarInforme('SaveTerminal', '#m_SaveTerminal')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
