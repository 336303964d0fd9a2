<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Configuracion.Empleado_Configuracion_ConfiguracionTema" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:HiddenField ID="hdMensajeError" runat="server"></asp:HiddenField>
<asp:HiddenField ID="hdSeleccionRadios" runat="server"></asp:HiddenField>
<asp:FileUpload ID="file_logo" runat="server"></asp:FileUpload>
<input type="text" id="colorBarraSup" runat="server" />
<input type="text" id="colorTextoBarraSup" runat="server" />
<input type="text" id="colorMenuIcons" runat="server" />
<input type="text" id="colorBarraInf" runat="server" />
<input type="text" id="colorTextoBarraInf" runat="server" />
<input type="text" id="colorMenu" runat="server" />
<input type="text" id="colorTextoMenu" runat="server" />
<input type="text" id="colorBotones" runat="server" />
<input type="text" id="colorTextoBotones" runat="server" />
<asp:DropDownList ID="ddlTipoLetra" runat="server"></asp:DropDownList>
<input type="text" id="colorLetra" runat="server" />
<asp:FileUpload ID="file_fondo" runat="server"></asp:FileUpload>
<asp:LinkButton ID="btnGuardarDiseno" Text="Guardar diseño" runat="server" OnClick="btnGuardarDiseno_Click"></asp:LinkButton>
<script src="/Scripts/informes.js"></script>
<fieldset id="m_guardarDisenos"><legend>guardarDisenos</legend>
<label for="guardarDisenos_colorBarraSup">colorBarraSup</label> <input type="text" id="guardarDisenos_colorBarraSup" data-parametro="colorBarraSup" />
<label for="guardarDisenos_colorTextoBarraSup">colorTextoBarraSup</label> <input type="text" id="guardarDisenos_colorTextoBarraSup" data-parametro="colorTextoBarraSup" />
<label for="guardarDisenos_colorBarraInf">colorBarraInf</label> <input type="text" id="guardarDisenos_colorBarraInf" data-parametro="colorBarraInf" />
<label for="guardarDisenos_colorTextoBarraInf">colorTextoBarraInf</label> <input type="text" id="guardarDisenos_colorTextoBarraInf" data-parametro="colorTextoBarraInf" />
<label for="guardarDisenos_colorMenu">colorMenu</label> <input type="text" id="guardarDisenos_colorMenu" data-parametro="colorMenu" />
<label for="guardarDisenos_colorTextoMenu">colorTextoMenu</label> <input type="text" id="guardarDisenos_colorTextoMenu" data-parametro="colorTextoMenu" />
<label for="guardarDisenos_colorBotones">colorBotones</label> <input type="text" id="guardarDisenos_colorBotones" data-parametro="colorBotones" />
<label for="guardarDisenos_colorTextoBotones">colorTextoBotones</label> <input type="text" id="guardarDisenos_colorTextoBotones" data-parametro="colorTextoBotones" />
<label for="guardarDisenos_tipoLetra">tipoLetra</label> <input type="text" id="guardarDisenos_tipoLetra" data-parametro="tipoLetra" />
<label for="guardarDisenos_colorLetra">colorLetra</label> <input type="text" id="guardarDisenos_colorLetra" data-parametro="colorLetra" />
<input type="button" value="guardarDisenos" onclick="consultarInforme('guardarDisenos', '#m_guardarDisenos')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
