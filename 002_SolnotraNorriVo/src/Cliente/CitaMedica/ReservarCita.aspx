<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Cliente.master" Inherits="Solnotra.NorriVo.Cliente.CitaMedica.Cliente_CitasMedicas_ReservarCita" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="txtTeminoRegistro" runat="server" />
<asp:Label ID="lbl_Titulo" runat="server"></asp:Label>
<div id="subtitulo" runat="server"></div>
<asp:Label ID="lblMensaje" runat="server"></asp:Label>
<div id="div_Consentimiento" runat="server"><asp:LinkButton ID="lnkVerConsentimiento" runat="server" Text="Ver consentimiento informado" OnClick="VerCon_Click"></asp:LinkButton></div>
<div id="div_FechaInicio" runat="server"></div>
<asp:TextBox ID="txt_Fecha" runat="server"></asp:TextBox>
<asp:LinkButton ID="btn_Consentimiento" runat="server" Text="Aceptar" OnClick="btn_Consentimiento_Click"></asp:LinkButton>
<div id="div_Calendario" runat="server"></div>
<div id="divAsistir" runat="server"></div>
<div id="div1" runat="server"></div>
<asp:TextBox ID="TextBox1" runat="server"></asp:TextBox>
<asp:DropDownList ID="ddl_Profesional" runat="server" onchange="cargarCitas()"></asp:DropDownList>
<div id="divCitas"></div>
<asp:HiddenField ID="txtIDProfesional" runat="server"></asp:HiddenField>
<asp:LinkButton ID="btn_ReservarCita" runat="server" Text="Reservar cita" OnClick="btn_ReservarCita_Click"></asp:LinkButton>
<script type="text/javascript">
  // The page's [WebMethod] cargarCalendario(IdProfesional, fechaInicioP) gives the free slots of the chosen
  // speciality (start/end as yyyy-MM-ddTHH:mm:ss, profesorP the professional); AsignarSeleccionCalendario(Fecha,
  // HoraInicio, HoraFin, FechaCita) keeps the picked slot in session for btn_ReservarCita, which reads the
  // professional from txtIDProfesional.
  function llamar(metodo, datos, ok) {
    var x = new XMLHttpRequest();
    x.open('POST', location.pathname.replace(/^\/+/, '/') + '/' + metodo, true); // the menu may link the page as //Cliente/...
    x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    x.onload = function () { var r = x.responseText ? JSON.parse(x.responseText) : {}; if (x.status != 200) { document.getElementById('divCitas').innerText = r.Message; return; } ok(r.d); };
    x.send(JSON.stringify(datos));
  }
  function cargarCitas() {
    var prof = document.getElementById('<%= ddl_Profesional.ClientID %>').value;
    var div = document.getElementById('divCitas');
    div.innerHTML = '';
    if (prof == 'SELECCIONE') return;
    var f = document.getElementById('<%= txt_Fecha.ClientID %>').value;
    if (!f) { var h = new Date(); f = h.getFullYear() + '-' + ('0' + (h.getMonth() + 1)).slice(-2) + '-' + ('0' + h.getDate()).slice(-2); }
    llamar('cargarCalendario', { IdProfesional: prof, fechaInicioP: f }, function (citas) {
      citas.forEach(function (c) {
        var a = document.createElement('a');
        a.href = '#';
        a.innerText = c.start.replace('T', ' ') + ' - ' + c.end.split('T')[1] + ' ' + (c.title || '');
        a.onclick = function () {
          llamar('AsignarSeleccionCalendario', { Fecha: c.start.split('T')[0], HoraInicio: c.start.split('T')[1], HoraFin: c.end.split('T')[1], FechaCita: c.start.replace('T', ' ') }, function (ok) {
            if (!ok) { div.insertAdjacentText('afterbegin', 'Ya no hay tiempo para reservar esta cita. '); return; }
            document.getElementById('<%= txtIDProfesional.ClientID %>').value = c.profesorP;
            var sel = div.querySelectorAll('a'); for (var i = 0; i < sel.length; i++) sel[i].style.fontWeight = '';
            a.style.fontWeight = 'bold';
          });
          return false;
        };
        var p = document.createElement('p'); p.appendChild(a); div.appendChild(p);
      });
    });
  }
</script>
</asp:Content>
