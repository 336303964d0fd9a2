<%-- Stand-in for the central platform's web service wsMelleTia.asmx (see ../wsMelleTia.cs). --%>
<%@ WebService Language="C#" Class="wsMelleTia.wsMelleTia, wsMelleTia" %>
