<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_UsuarioInsert" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<asp:ImageButton ID="imgbtn_Atras" runat="server" AlternateText="Atrás" OnClick="imgbtn_Atras_Click"></asp:ImageButton>
<div id="divCrear" runat="server" visible="false">
<p>Usuario para el empleado <asp:Label ID="lbl_Usuario" runat="server"></asp:Label></p>
<p>Correo (nombre de usuario) <asp:TextBox ID="txt_Correo" runat="server"></asp:TextBox></p>
<p>Contraseña <asp:TextBox ID="txt_Password" runat="server" TextMode="Password"></asp:TextBox></p>
<p>Confirmar contraseña <asp:TextBox ID="txt_PasswordConf" runat="server" TextMode="Password"></asp:TextBox></p>
<asp:CheckBox ID="chkProgram" runat="server" Visible="false"></asp:CheckBox>
<asp:Button ID="btn_Cancelar" Text="Cancelar" runat="server" OnClick="btn_Cancelar_Click"></asp:Button>
<asp:Button ID="btn_Guardar" Text="Guardar" runat="server" OnClick="btn_Guardar_Click"></asp:Button>
</div>
<asp:GridView ID="grv_Empleados" runat="server" DataSourceID="sds_Empleados" AutoGenerateColumns="false"><Columns>
<asp:BoundField DataField="emp_identifi" HeaderText="Identificación" /><asp:BoundField DataField="emp_nombre" HeaderText="Nombre" /><asp:BoundField DataField="emp_primer_apellido" HeaderText="Primer apellido" /><asp:BoundField DataField="emp_segundo_apellido" HeaderText="Segundo apellido" /><asp:BoundField DataField="emp_mail" HeaderText="Correo" />
<asp:TemplateField><ItemTemplate><asp:ImageButton ID="imgbtn_Agregar" runat="server" AlternateText="Agregar" CommandArgument='<%# Eval("emp_identifi") %>' OnClick="imgbtn_Agregar_Click"></asp:ImageButton></ItemTemplate></asp:TemplateField>
</Columns></asp:GridView>
<asp:SqlDataSource ID="sds_Empleados" runat="server" ConnectionString="<%$ ConnectionStrings:strConexionSYLATO %>" SelectCommand="SELECT emp_identifi, emp_nombre, emp_primer_apellido, emp_segundo_apellido, emp_mail FROM gim_empleados WHERE cdgimnasio = @cdgimnasio AND emp_estado = 1 ORDER BY emp_nombre"><SelectParameters><asp:Parameter Name="cdgimnasio" /></SelectParameters></asp:SqlDataSource>
</asp:Content>
