<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_SubGrupos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdEjercicios" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdidedit" runat="server"></asp:HiddenField>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_cargarSubGrupos"><legend>cargarSubGrupos</legend>
<input type="button" value="cargarSubGrupos" onclick="consultarInforme('cargarSubGrupos', '#m_cargarSubGrupos')" />
</fieldset>
<fieldset id="m_cargarEditarSubgrupos"><legend>cargarEditarSubgrupos</legend>
<label for="cargarEditarSubgrupos_codigo">codigo</label> <input type="number" id="cargarEditarSubgrupos_codigo" data-parametro="codigo" data-tipo="entero" value="0" />
<input type="button" value="cargarEditarSubgrupos" onclick="consultarInforme('cargarEditarSubgrupos', '#m_cargarEditarSubgrupos')" />
</fieldset>
<fieldset id="m_guardarSubgrupo"><legend>guardarSubgrupo</legend>
<label for="guardarSubgrupo_codigo">codigo</label> <input type="number" id="guardarSubgrupo_codigo" data-parametro="codigo" data-tipo="entero" value="0" />
<label for="guardarSubgrupo_nombre">nombre</label> <input type="text" id="guardarSubgrupo_nombre" data-parametro="nombre" />
<label for="guardarSubgrupo_codigogrupo">codigogrupo</label> <input type="number" id="guardarSubgrupo_codigogrupo" data-parametro="codigogrupo" data-tipo="entero" value="0" />
<label for="guardarSubgrupo_descuento">descuento</label> <input type="number" step="any" id="guardarSubgrupo_descuento" data-parametro="descuento" data-tipo="numero" value="0" />
<label for="guardarSubgrupo_megasadicionales">megasadicionales</label> <input type="number" id="guardarSubgrupo_megasadicionales" data-parametro="megasadicionales" data-tipo="entero" value="0" />
<label for="guardarSubgrupo_diasadicionales">diasadicionales</label> <input type="number" id="guardarSubgrupo_diasadicionales" data-parametro="diasadicionales" data-tipo="entero" value="0" />
<label for="guardarSubgrupo_activavalidaredad">activavalidaredad</label> <input type="checkbox" id="guardarSubgrupo_activavalidaredad" data-parametro="activavalidaredad" />
<label for="guardarSubgrupo_edadinicial">edadinicial</label> <input type="number" id="guardarSubgrupo_edadinicial" data-parametro="edadinicial" data-tipo="entero" value="0" />
<label for="guardarSubgrupo_edadfinal">edadfinal</label> <input type="number" id="guardarSubgrupo_edadfinal" data-parametro="edadfinal" data-tipo="entero" value="0" />
<label for="guardarSubgrupo_restricciones">restricciones</label> <input type="text" id="guardarSubgrupo_restricciones" data-parametro="restricciones" />
<label for="guardarSubgrupo_boolMosEdaInf">boolMosEdaInf</label> <input type="checkbox" id="guardarSubgrupo_boolMosEdaInf" data-parametro="boolMosEdaInf" />
<label for="guardarSubgrupo_boolMosSexInf">boolMosSexInf</label> <input type="checkbox" id="guardarSubgrupo_boolMosSexInf" data-parametro="boolMosSexInf" />
<label for="guardarSubgrupo_insertar">insertar</label> <input type="checkbox" id="guardarSubgrupo_insertar" data-parametro="insertar" />
<label for="guardarSubgrupo_codigoSer">codigoSer</label> <input type="text" id="guardarSubgrupo_codigoSer" data-parametro="codigoSer" />
<label for="guardarSubgrupo_subg_MostrarInfSubDem">subg_MostrarInfSubDem</label> <input type="checkbox" id="guardarSubgrupo_subg_MostrarInfSubDem" data-parametro="subg_MostrarInfSubDem" />
<input type="button" value="guardarSubgrupo" onclick="consultarInforme('guardarSubgrupo', '#m_guardarSubgrupo')" />
</fieldset>
<fieldset id="m_generarDatosRestricciones"><legend>generarDatosRestricciones</legend>
<label for="generarDatosRestricciones_id">id</label> <input type="number" id="generarDatosRestricciones_id" data-parametro="id" data-tipo="entero" value="0" />
<input type="button" value="generarDatosRestricciones" onclick="consultarInforme('generarDatosRestricciones', '#m_generarDatosRestricciones')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
