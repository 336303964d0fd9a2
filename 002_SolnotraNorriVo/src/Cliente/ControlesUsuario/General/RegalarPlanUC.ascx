<%@ Control Language="C#" AutoEventWireup="true" Inherits="Solnotra.NorriVo.Cliente.ControlesUsuario.General.Cliente_ControlesUsuario_General_RegalarPlanUC" %>

