<%@ WebService Language="C#" Class="Solnotra.NorriVo.WebServices.Generic1" %>
