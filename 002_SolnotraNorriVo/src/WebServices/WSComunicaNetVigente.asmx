<%@ WebService Language="C#" Class="Solnotra.NorriVo.WebServices.WSComunicaNetVigente" %>
