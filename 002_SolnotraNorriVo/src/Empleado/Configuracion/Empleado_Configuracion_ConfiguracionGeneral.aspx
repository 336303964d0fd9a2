<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionGeneral" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_savePeriodicityPoll"><legend>savePeriodicityPoll</legend>
<label for="savePeriodicityPoll_check">check</label> <input type="checkbox" id="savePeriodicityPoll_check" data-parametro="check" />
<label for="savePeriodicityPoll_periodos">periodos</label> <input type="number" id="savePeriodicityPoll_periodos" data-parametro="periodos" data-tipo="entero" value="0" />
<input type="button" value="savePeriodicityPoll" onclick="consultarInforme('savePeriodicityPoll', '#m_savePeriodicityPoll')" />
</fieldset>
<fieldset id="m_selectPeriodicityPoll"><legend>selectPeriodicityPoll</legend>
<input type="button" value="selectPeriodicityPoll" onclick="consultarInforme('selectPeriodicityPoll', '#m_selectPeriodicityPoll')" />
</fieldset>
<fieldset id="m_selectBranches"><legend>selectBranches</legend>
<input type="button" value="selectBranches" onclick="consultarInforme('selectBranches', '#m_selectBranches')" />
</fieldset>
<fieldset id="m_selectBranchMail"><legend>selectBranchMail</legend>
<label for="selectBranchMail_idBranch">idBranch</label> <input type="number" id="selectBranchMail_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<input type="button" value="selectBranchMail" onclick="consultarInforme('selectBranchMail', '#m_selectBranchMail')" />
</fieldset>
<fieldset id="m_saveBranchMail"><legend>saveBranchMail</legend>
<label for="saveBranchMail_idBranch">idBranch</label> <input type="number" id="saveBranchMail_idBranch" data-parametro="idBranch" data-tipo="entero" value="0" />
<label for="saveBranchMail_email">email</label> <input type="text" id="saveBranchMail_email" data-parametro="email" />
<input type="button" value="saveBranchMail" onclick="consultarInforme('saveBranchMail', '#m_saveBranchMail')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
