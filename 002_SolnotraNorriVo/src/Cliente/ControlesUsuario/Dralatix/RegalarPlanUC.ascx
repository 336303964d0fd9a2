<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Cliente.ControlesUsuario.Dralatix.Cliente_ControlesUsuario_Dralatix_RegalarPlanUC" %>

