<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.Cliente_ActualizacionDatos" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<p>Correo <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<p>Confirmar correo <asp:TextBox ID="txt_Correo_Confirm" runat="server"></asp:TextBox></p>
<p>Sexo <asp:RadioButton ID="rbtn_Sexo1" runat="server" GroupName="Sexo"></asp:RadioButton>
<asp:RadioButton ID="rbtn_Sexo2" runat="server" GroupName="Sexo"></asp:RadioButton></p>
<p>Fecha de nacimiento: día <asp:DropDownList ID="ddl_Dia" runat="server"></asp:DropDownList></p>
<p>mes <asp:DropDownList ID="ddl_Mes" runat="server"><asp:ListItem Value="0">MES</asp:ListItem><asp:ListItem Value="1">ENERO</asp:ListItem><asp:ListItem Value="2">FEBRERO</asp:ListItem><asp:ListItem Value="3">MARZO</asp:ListItem><asp:ListItem Value="4">ABRIL</asp:ListItem><asp:ListItem Value="5">MAYO</asp:ListItem><asp:ListItem Value="6">JUNIO</asp:ListItem><asp:ListItem Value="7">JULIO</asp:ListItem><asp:ListItem Value="8">AGOSTO</asp:ListItem><asp:ListItem Value="9">SEPTIEMBRE</asp:ListItem><asp:ListItem Value="10">OCTUBRE</asp:ListItem><asp:ListItem Value="11">NOVIEMBRE</asp:ListItem><asp:ListItem Value="12">DICIEMBRE</asp:ListItem></asp:DropDownList></p>
<p>Nombres <asp:TextBox ID="txt_Nombres" runat="server"></asp:TextBox></p>
<p>Apellidos <asp:TextBox ID="txt_Apellidos" runat="server"></asp:TextBox></p>
<p>Medio de transporte <asp:DropDownList ID="ddl_Medio_Transporte" runat="server"></asp:DropDownList></p>
<p>Profesión <asp:DropDownList ID="ddl_Profesion" runat="server"></asp:DropDownList></p>
<p>Universidad <asp:TextBox ID="txt_Universidad" runat="server"></asp:TextBox></p>
<p>Dirección <asp:TextBox ID="txt_Direccion" runat="server"></asp:TextBox></p>
<p>Barrio <asp:DropDownList ID="ddl_Barrio" runat="server"></asp:DropDownList></p>
<p>Número de hijos <asp:DropDownList ID="ddl_Numero_Hijos" runat="server"><asp:ListItem Value="">SELECCIONE</asp:ListItem><asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem><asp:ListItem Value="4">4</asp:ListItem><asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="6">6</asp:ListItem><asp:ListItem Value="7">7</asp:ListItem><asp:ListItem Value="8">8</asp:ListItem><asp:ListItem Value="9">9</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem></asp:DropDownList></p>
<p>Estrato <asp:DropDownList ID="ddl_Estrato" runat="server"></asp:DropDownList></p>
<p>Teléfono <asp:TextBox ID="txt_Telefono" runat="server"></asp:TextBox></p>
<p>Celular <asp:TextBox ID="txt_Celular" runat="server"></asp:TextBox></p>
<p>EPS <asp:DropDownList ID="ddl_EPS" runat="server"></asp:DropDownList></p>
<p>Otra EPS <asp:TextBox ID="txt_OtraEPS" runat="server" Visible="false"></asp:TextBox></p>
<p>RH <asp:DropDownList ID="ddl_RH" runat="server"><asp:ListItem Value="">SELECCIONE</asp:ListItem><asp:ListItem>O+</asp:ListItem><asp:ListItem>O-</asp:ListItem><asp:ListItem>A+</asp:ListItem><asp:ListItem>A-</asp:ListItem><asp:ListItem>B+</asp:ListItem><asp:ListItem>B-</asp:ListItem><asp:ListItem>AB+</asp:ListItem><asp:ListItem>AB-</asp:ListItem></asp:DropDownList></p>
<p>Salud prepagada <asp:DropDownList ID="ddl_Salud_Prepagada" runat="server"></asp:DropDownList></p>
<p>Otra entidad de salud <asp:TextBox ID="txt_OtraEntidadSalud" runat="server" Visible="false"></asp:TextBox></p>
<p>En caso de emergencia llamar a <asp:TextBox ID="txt_Llamar_A" runat="server"></asp:TextBox></p>
<p>Teléfono de emergencia <asp:TextBox ID="txt_Telefono_Emergencia" runat="server"></asp:TextBox></p>
<div id="DivContrato" runat="server"></div>
<asp:CheckBox ID="chk_Acepta_Terminos" runat="server" Text="Acepto los términos y condiciones"></asp:CheckBox>
<asp:Button ID="btn_Cancelar" runat="server" Text="Cancelar" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_Guardar" runat="server" Text="Guardar" OnClick="btn_Guardar_Click"></asp:Button>
<p>año <asp:DropDownList ID="ddl_Año" runat="server"></asp:DropDownList></p>
</asp:Content>
