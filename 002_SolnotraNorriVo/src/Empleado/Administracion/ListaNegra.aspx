<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.ListaNegra" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_getDataBlackList"><legend>getDataBlackList</legend>
<label for="getDataBlackList_strIdentificacion">strIdentificacion</label> <input type="text" id="getDataBlackList_strIdentificacion" data-parametro="strIdentificacion" />
<label for="getDataBlackList_strNombre">strNombre</label> <input type="text" id="getDataBlackList_strNombre" data-parametro="strNombre" />
<label for="getDataBlackList_strCorreo">strCorreo</label> <input type="text" id="getDataBlackList_strCorreo" data-parametro="strCorreo" />
<input type="button" value="getDataBlackList" onclick="consultarInforme('getDataBlackList', '#m_getDataBlackList')" />
</fieldset>
<fieldset id="m_saveBlackList"><legend>saveBlackList</legend>
<label for="saveBlackList_blnActualiza">blnActualiza</label> <input type="checkbox" id="saveBlackList_blnActualiza" data-parametro="blnActualiza" />
<label for="saveBlackList_strIdentificacion">strIdentificacion</label> <input type="text" id="saveBlackList_strIdentificacion" data-parametro="strIdentificacion" />
<label for="saveBlackList_strNombre">strNombre</label> <input type="text" id="saveBlackList_strNombre" data-parametro="strNombre" />
<label for="saveBlackList_strCorreo">strCorreo</label> <input type="text" id="saveBlackList_strCorreo" data-parametro="strCorreo" />
<label for="saveBlackList_strDireccion">strDireccion</label> <input type="text" id="saveBlackList_strDireccion" data-parametro="strDireccion" />
<label for="saveBlackList_strTelefono">strTelefono</label> <input type="text" id="saveBlackList_strTelefono" data-parametro="strTelefono" />
<label for="saveBlackList_bitActivo">bitActivo</label> <input type="checkbox" id="saveBlackList_bitActivo" data-parametro="bitActivo" />
<input type="button" value="saveBlackList" onclick="consultarInforme('saveBlackList', '#m_saveBlackList')" />
</fieldset>
<fieldset id="m_getBlackListById"><legend>getBlackListById</legend>
<label for="getBlackListById_id">id</label> <input type="text" id="getBlackListById_id" data-parametro="id" />
<input type="button" value="getBlackListById" onclick="consultarInforme('getBlackListById', '#m_getBlackListById')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
