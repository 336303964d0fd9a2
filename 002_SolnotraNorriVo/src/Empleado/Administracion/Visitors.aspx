<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/master pages/Empleado.master" Inherits="Solnotra.NorriVo.Empleado.Administracion.Empleado_Administracion_Visitors" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<script src="/Scripts/informes.js"></script>
<fieldset id="m_GetVisitors"><legend>GetVisitors</legend>
<label for="GetVisitors_fechadesde">fechadesde</label> <input type="text" id="GetVisitors_fechadesde" data-parametro="fechadesde" />
<label for="GetVisitors_fechahasta">fechahasta</label> <input type="text" id="GetVisitors_fechahasta" data-parametro="fechahasta" />
<input type="button" value="GetVisitors" onclick="consultarInforme('GetVisitors', '#m_GetVisitors')" />
</fieldset>
<fieldset id="m_GetDataSelect"><legend>GetDataSelect</legend>
<label for="GetDataSelect_selectId">selectId</label> <input type="text" id="GetDataSelect_selectId" data-parametro="selectId" />
<input type="button" value="GetDataSelect" onclick="consultarInforme('GetDataSelect', '#m_GetDataSelect')" />
</fieldset>
<fieldset id="m_GetVisitorData"><legend>GetVisitorData</legend>
<label for="GetVisitorData_visitorId">visitorId</label> <input type="text" id="GetVisitorData_visitorId" data-parametro="visitorId" />
<label for="GetVisitorData_visitorType">visitorType</label> <input type="checkbox" id="GetVisitorData_visitorType" data-parametro="visitorType" />
<label for="GetVisitorData_isEdition">isEdition</label> <input type="checkbox" id="GetVisitorData_isEdition" data-parametro="isEdition" />
<input type="button" value="GetVisitorData" onclick="consultarInforme('GetVisitorData', '#m_GetVisitorData')" />
</fieldset>
<fieldset id="m_SaveVisitor"><legend>SaveVisitor</legend>
<label for="SaveVisitor_visitorData_isPotentialClient">isPotentialClient</label> <input type="checkbox" id="SaveVisitor_visitorData_isPotentialClient" data-parametro="visitorData.isPotentialClient" />
<label for="SaveVisitor_visitorData_idType">idType</label> <input type="number" id="SaveVisitor_visitorData_idType" data-parametro="visitorData.idType" data-tipo="entero" value="0" />
<label for="SaveVisitor_visitorData_visitorId">visitorId</label> <input type="text" id="SaveVisitor_visitorData_visitorId" data-parametro="visitorData.visitorId" />
<label for="SaveVisitor_visitorData_name">name</label> <input type="text" id="SaveVisitor_visitorData_name" data-parametro="visitorData.name" />
<label for="SaveVisitor_visitorData_firstLastName">firstLastName</label> <input type="text" id="SaveVisitor_visitorData_firstLastName" data-parametro="visitorData.firstLastName" />
<label for="SaveVisitor_visitorData_secondLastName">secondLastName</label> <input type="text" id="SaveVisitor_visitorData_secondLastName" data-parametro="visitorData.secondLastName" />
<label for="SaveVisitor_visitorData_dateBorn">dateBorn</label> <input type="date" id="SaveVisitor_visitorData_dateBorn" data-parametro="visitorData.dateBorn" data-tipo="fecha" />
<label for="SaveVisitor_visitorData_dateBornStr">dateBornStr</label> <input type="text" id="SaveVisitor_visitorData_dateBornStr" data-parametro="visitorData.dateBornStr" />
<label for="SaveVisitor_visitorData_address">address</label> <input type="text" id="SaveVisitor_visitorData_address" data-parametro="visitorData.address" />
<label for="SaveVisitor_visitorData_phone">phone</label> <input type="text" id="SaveVisitor_visitorData_phone" data-parametro="visitorData.phone" />
<label for="SaveVisitor_visitorData_genre">genre</label> <input type="number" id="SaveVisitor_visitorData_genre" data-parametro="visitorData.genre" data-tipo="entero" value="0" />
<label for="SaveVisitor_visitorData_photo">photo</label> <input type="text" id="SaveVisitor_visitorData_photo" data-parametro="visitorData.photo" />
<label for="SaveVisitor_visitorData_email">email</label> <input type="text" id="SaveVisitor_visitorData_email" data-parametro="visitorData.email" />
<label for="SaveVisitor_visitorData_eps">eps</label> <input type="number" id="SaveVisitor_visitorData_eps" data-parametro="visitorData.eps" data-tipo="entero" value="0" />
<label for="SaveVisitor_visitorData_howKnew">howKnew</label> <input type="number" id="SaveVisitor_visitorData_howKnew" data-parametro="visitorData.howKnew" data-tipo="entero" value="0" />
<label for="SaveVisitor_visitorData_branchId">branchId</label> <input type="number" id="SaveVisitor_visitorData_branchId" data-parametro="visitorData.branchId" data-tipo="entero" value="0" />
<label for="SaveVisitor_visitorData_userId">userId</label> <input type="text" id="SaveVisitor_visitorData_userId" data-parametro="visitorData.userId" />
<label for="SaveVisitor_visitorData_userName">userName</label> <input type="text" id="SaveVisitor_visitorData_userName" data-parametro="visitorData.userName" />
<label for="SaveVisitor_visitorData_commercialAdviser">commercialAdviser</label> <input type="text" id="SaveVisitor_visitorData_commercialAdviser" data-parametro="visitorData.commercialAdviser" />
<label for="SaveVisitor_visitorData_courtesy">courtesy</label> <input type="checkbox" id="SaveVisitor_visitorData_courtesy" data-parametro="visitorData.courtesy" />
<label for="SaveVisitor_visitorData_authorizeEmail">authorizeEmail</label> <input type="checkbox" id="SaveVisitor_visitorData_authorizeEmail" data-parametro="visitorData.authorizeEmail" />
<label for="SaveVisitor_visitorData_authorizeSMS">authorizeSMS</label> <input type="checkbox" id="SaveVisitor_visitorData_authorizeSMS" data-parametro="visitorData.authorizeSMS" />
<label for="SaveVisitor_visitorData_visitedPerson">visitedPerson</label> <input type="text" id="SaveVisitor_visitorData_visitedPerson" data-parametro="visitorData.visitedPerson" />
<label for="SaveVisitor_visitorData_whoAuthorized">whoAuthorized</label> <input type="text" id="SaveVisitor_visitorData_whoAuthorized" data-parametro="visitorData.whoAuthorized" />
<label for="SaveVisitor_visitorData_visitTime">visitTime</label> <input type="number" id="SaveVisitor_visitorData_visitTime" data-parametro="visitorData.visitTime" data-tipo="entero" value="0" />
<label for="SaveVisitor_visitorData_visitReason">visitReason</label> <input type="text" id="SaveVisitor_visitorData_visitReason" data-parametro="visitorData.visitReason" />
<label for="SaveVisitor_visitorData_elementsIn">elementsIn</label> <input type="text" id="SaveVisitor_visitorData_elementsIn" data-parametro="visitorData.elementsIn" />
<label for="SaveVisitor_visitorData_elementsOut">elementsOut</label> <input type="text" id="SaveVisitor_visitorData_elementsOut" data-parametro="visitorData.elementsOut" />
<label for="SaveVisitor_visitorData_entryFingerprint">entryFingerprint</label> <input type="checkbox" id="SaveVisitor_visitorData_entryFingerprint" data-parametro="visitorData.entryFingerprint" />
<label for="SaveVisitor_visitorData_IMGCarnetdevacunaciondeCOVID19">IMGCarnetdevacunaciondeCOVID19</label> <input type="text" id="SaveVisitor_visitorData_IMGCarnetdevacunaciondeCOVID19" data-parametro="visitorData.IMGCarnetdevacunaciondeCOVID19" />
<label for="SaveVisitor_visitorData_bitCarnetdevacunaciondeCOVID19">bitCarnetdevacunaciondeCOVID19</label> <input type="checkbox" id="SaveVisitor_visitorData_bitCarnetdevacunaciondeCOVID19" data-parametro="visitorData.bitCarnetdevacunaciondeCOVID19" />
<input type="button" value="SaveVisitor" onclick="consultarInforme('SaveVisitor', '#m_SaveVisitor')" />
</fieldset>
<fieldset id="m_EditVisitor"><legend>EditVisitor</legend>
<label for="EditVisitor_visitorData_isPotentialClient">isPotentialClient</label> <input type="checkbox" id="EditVisitor_visitorData_isPotentialClient" data-parametro="visitorData.isPotentialClient" />
<label for="EditVisitor_visitorData_idType">idType</label> <input type="number" id="EditVisitor_visitorData_idType" data-parametro="visitorData.idType" data-tipo="entero" value="0" />
<label for="EditVisitor_visitorData_visitorId">visitorId</label> <input type="text" id="EditVisitor_visitorData_visitorId" data-parametro="visitorData.visitorId" />
<label for="EditVisitor_visitorData_name">name</label> <input type="text" id="EditVisitor_visitorData_name" data-parametro="visitorData.name" />
<label for="EditVisitor_visitorData_firstLastName">firstLastName</label> <input type="text" id="EditVisitor_visitorData_firstLastName" data-parametro="visitorData.firstLastName" />
<label for="EditVisitor_visitorData_secondLastName">secondLastName</label> <input type="text" id="EditVisitor_visitorData_secondLastName" data-parametro="visitorData.secondLastName" />
<label for="EditVisitor_visitorData_dateBorn">dateBorn</label> <input type="date" id="EditVisitor_visitorData_dateBorn" data-parametro="visitorData.dateBorn" data-tipo="fecha" />
<label for="EditVisitor_visitorData_dateBornStr">dateBornStr</label> <input type="text" id="EditVisitor_visitorData_dateBornStr" data-parametro="visitorData.dateBornStr" />
<label for="EditVisitor_visitorData_address">address</label> <input type="text" id="EditVisitor_visitorData_address" data-parametro="visitorData.address" />
<label for="EditVisitor_visitorData_phone">phone</label> <input type="text" id="EditVisitor_visitorData_phone" data-parametro="visitorData.phone" />
<label for="EditVisitor_visitorData_genre">genre</label> <input type="number" id="EditVisitor_visitorData_genre" data-parametro="visitorData.genre" data-tipo="entero" value="0" />
<label for="EditVisitor_visitorData_photo">photo</label> <input type="text" id="EditVisitor_visitorData_photo" data-parametro="visitorData.photo" />
<label for="EditVisitor_visitorData_email">email</label> <input type="text" id="EditVisitor_visitorData_email" data-parametro="visitorData.email" />
<label for="EditVisitor_visitorData_eps">eps</label> <input type="number" id="EditVisitor_visitorData_eps" data-parametro="visitorData.eps" data-tipo="entero" value="0" />
<label for="EditVisitor_visitorData_howKnew">howKnew</label> <input type="number" id="EditVisitor_visitorData_howKnew" data-parametro="visitorData.howKnew" data-tipo="entero" value="0" />
<label for="EditVisitor_visitorData_branchId">branchId</label> <input type="number" id="EditVisitor_visitorData_branchId" data-parametro="visitorData.branchId" data-tipo="entero" value="0" />
<label for="EditVisitor_visitorData_userId">userId</label> <input type="text" id="EditVisitor_visitorData_userId" data-parametro="visitorData.userId" />
<label for="EditVisitor_visitorData_userName">userName</label> <input type="text" id="EditVisitor_visitorData_userName" data-parametro="visitorData.userName" />
<label for="EditVisitor_visitorData_commercialAdviser">commercialAdviser</label> <input type="text" id="EditVisitor_visitorData_commercialAdviser" data-parametro="visitorData.commercialAdviser" />
<label for="EditVisitor_visitorData_courtesy">courtesy</label> <input type="checkbox" id="EditVisitor_visitorData_courtesy" data-parametro="visitorData.courtesy" />
<label for="EditVisitor_visitorData_authorizeEmail">authorizeEmail</label> <input type="checkbox" id="EditVisitor_visitorData_authorizeEmail" data-parametro="visitorData.authorizeEmail" />
<label for="EditVisitor_visitorData_authorizeSMS">authorizeSMS</label> <input type="checkbox" id="EditVisitor_visitorData_authorizeSMS" data-parametro="visitorData.authorizeSMS" />
<label for="EditVisitor_visitorData_visitedPerson">visitedPerson</label> <input type="text" id="EditVisitor_visitorData_visitedPerson" data-parametro="visitorData.visitedPerson" />
<label for="EditVisitor_visitorData_whoAuthorized">whoAuthorized</label> <input type="text" id="EditVisitor_visitorData_whoAuthorized" data-parametro="visitorData.whoAuthorized" />
<label for="EditVisitor_visitorData_visitTime">visitTime</label> <input type="number" id="EditVisitor_visitorData_visitTime" data-parametro="visitorData.visitTime" data-tipo="entero" value="0" />
<label for="EditVisitor_visitorData_visitReason">visitReason</label> <input type="text" id="EditVisitor_visitorData_visitReason" data-parametro="visitorData.visitReason" />
<label for="EditVisitor_visitorData_elementsIn">elementsIn</label> <input type="text" id="EditVisitor_visitorData_elementsIn" data-parametro="visitorData.elementsIn" />
<label for="EditVisitor_visitorData_elementsOut">elementsOut</label> <input type="text" id="EditVisitor_visitorData_elementsOut" data-parametro="visitorData.elementsOut" />
<label for="EditVisitor_visitorData_entryFingerprint">entryFingerprint</label> <input type="checkbox" id="EditVisitor_visitorData_entryFingerprint" data-parametro="visitorData.entryFingerprint" />
<label for="EditVisitor_visitorData_IMGCarnetdevacunaciondeCOVID19">IMGCarnetdevacunaciondeCOVID19</label> <input type="text" id="EditVisitor_visitorData_IMGCarnetdevacunaciondeCOVID19" data-parametro="visitorData.IMGCarnetdevacunaciondeCOVID19" />
<label for="EditVisitor_visitorData_bitCarnetdevacunaciondeCOVID19">bitCarnetdevacunaciondeCOVID19</label> <input type="checkbox" id="EditVisitor_visitorData_bitCarnetdevacunaciondeCOVID19" data-parametro="visitorData.bitCarnetdevacunaciondeCOVID19" />
<label for="EditVisitor_isPotentialClient">isPotentialClient</label> <input type="checkbox" id="EditVisitor_isPotentialClient" data-parametro="isPotentialClient" />
<input type="button" value="EditVisitor" onclick="consultarInforme('EditVisitor', '#m_EditVisitor')" />
</fieldset>
<fieldset id="m_GetVisits"><legend>GetVisits</legend>
<label for="GetVisits_visitorId">visitorId</label> <input type="text" id="GetVisits_visitorId" data-parametro="visitorId" />
<input type="button" value="GetVisits" onclick="consultarInforme('GetVisits', '#m_GetVisits')" />
</fieldset>
<fieldset id="m_GetVisit"><legend>GetVisit</legend>
<label for="GetVisit_visitId">visitId</label> <input type="number" id="GetVisit_visitId" data-parametro="visitId" data-tipo="entero" value="0" />
<input type="button" value="GetVisit" onclick="consultarInforme('GetVisit', '#m_GetVisit')" />
</fieldset>
<fieldset id="m_CloseVisit"><legend>CloseVisit</legend>
<label for="CloseVisit_visit_visitId">visitId</label> <input type="number" id="CloseVisit_visit_visitId" data-parametro="visit.visitId" data-tipo="entero" value="0" />
<label for="CloseVisit_visit_visitorId">visitorId</label> <input type="text" id="CloseVisit_visit_visitorId" data-parametro="visit.visitorId" />
<label for="CloseVisit_visit_visitorName">visitorName</label> <input type="text" id="CloseVisit_visit_visitorName" data-parametro="visit.visitorName" />
<label for="CloseVisit_visit_branchId">branchId</label> <input type="number" id="CloseVisit_visit_branchId" data-parametro="visit.branchId" data-tipo="entero" value="0" />
<label for="CloseVisit_visit_branchName">branchName</label> <input type="text" id="CloseVisit_visit_branchName" data-parametro="visit.branchName" />
<label for="CloseVisit_visit_visitedPersonId">visitedPersonId</label> <input type="text" id="CloseVisit_visit_visitedPersonId" data-parametro="visit.visitedPersonId" />
<label for="CloseVisit_visit_visitedPerson">visitedPerson</label> <input type="text" id="CloseVisit_visit_visitedPerson" data-parametro="visit.visitedPerson" />
<label for="CloseVisit_visit_whoAuthorizedId">whoAuthorizedId</label> <input type="text" id="CloseVisit_visit_whoAuthorizedId" data-parametro="visit.whoAuthorizedId" />
<label for="CloseVisit_visit_whoAuthorized">whoAuthorized</label> <input type="text" id="CloseVisit_visit_whoAuthorized" data-parametro="visit.whoAuthorized" />
<label for="CloseVisit_visit_visitInitialDate">visitInitialDate</label> <input type="date" id="CloseVisit_visit_visitInitialDate" data-parametro="visit.visitInitialDate" data-tipo="fecha" />
<label for="CloseVisit_visit_strVisitInitialDate">strVisitInitialDate</label> <input type="text" id="CloseVisit_visit_strVisitInitialDate" data-parametro="visit.strVisitInitialDate" />
<label for="CloseVisit_visit_inDate">inDate</label> <input type="date" id="CloseVisit_visit_inDate" data-parametro="visit.inDate" data-tipo="fecha" />
<label for="CloseVisit_visit_strInDate">strInDate</label> <input type="text" id="CloseVisit_visit_strInDate" data-parametro="visit.strInDate" />
<label for="CloseVisit_visit_outDate">outDate</label> <input type="date" id="CloseVisit_visit_outDate" data-parametro="visit.outDate" data-tipo="fecha" />
<label for="CloseVisit_visit_strOutDate">strOutDate</label> <input type="text" id="CloseVisit_visit_strOutDate" data-parametro="visit.strOutDate" />
<label for="CloseVisit_visit_createdUserId">createdUserId</label> <input type="text" id="CloseVisit_visit_createdUserId" data-parametro="visit.createdUserId" />
<label for="CloseVisit_visit_createdUser">createdUser</label> <input type="text" id="CloseVisit_visit_createdUser" data-parametro="visit.createdUser" />
<label for="CloseVisit_visit_createdDate">createdDate</label> <input type="date" id="CloseVisit_visit_createdDate" data-parametro="visit.createdDate" data-tipo="fecha" />
<label for="CloseVisit_visit_strCreatedDate">strCreatedDate</label> <input type="text" id="CloseVisit_visit_strCreatedDate" data-parametro="visit.strCreatedDate" />
<label for="CloseVisit_visit_modifiedUserId">modifiedUserId</label> <input type="text" id="CloseVisit_visit_modifiedUserId" data-parametro="visit.modifiedUserId" />
<label for="CloseVisit_visit_modifiedUser">modifiedUser</label> <input type="text" id="CloseVisit_visit_modifiedUser" data-parametro="visit.modifiedUser" />
<label for="CloseVisit_visit_modifiedDate">modifiedDate</label> <input type="date" id="CloseVisit_visit_modifiedDate" data-parametro="visit.modifiedDate" data-tipo="fecha" />
<label for="CloseVisit_visit_strModifiedDate">strModifiedDate</label> <input type="text" id="CloseVisit_visit_strModifiedDate" data-parametro="visit.strModifiedDate" />
<label for="CloseVisit_visit_visitFinalizeDate">visitFinalizeDate</label> <input type="date" id="CloseVisit_visit_visitFinalizeDate" data-parametro="visit.visitFinalizeDate" data-tipo="fecha" />
<label for="CloseVisit_visit_strVisitFinalizeDate">strVisitFinalizeDate</label> <input type="text" id="CloseVisit_visit_strVisitFinalizeDate" data-parametro="visit.strVisitFinalizeDate" />
<label for="CloseVisit_visit_visitTime">visitTime</label> <input type="number" id="CloseVisit_visit_visitTime" data-parametro="visit.visitTime" data-tipo="entero" value="0" />
<label for="CloseVisit_visit_visitRealTime">visitRealTime</label> <input type="number" id="CloseVisit_visit_visitRealTime" data-parametro="visit.visitRealTime" data-tipo="entero" value="0" />
<label for="CloseVisit_visit_visitReason">visitReason</label> <input type="text" id="CloseVisit_visit_visitReason" data-parametro="visit.visitReason" />
<label for="CloseVisit_visit_elementsIn">elementsIn</label> <input type="text" id="CloseVisit_visit_elementsIn" data-parametro="visit.elementsIn" />
<label for="CloseVisit_visit_elementsOut">elementsOut</label> <input type="text" id="CloseVisit_visit_elementsOut" data-parametro="visit.elementsOut" />
<label for="CloseVisit_visit_visitState">visitState</label> <input type="text" id="CloseVisit_visit_visitState" data-parametro="visit.visitState" />
<label for="CloseVisit_visit_observations">observations</label> <input type="text" id="CloseVisit_visit_observations" data-parametro="visit.observations" />
<input type="button" value="CloseVisit" onclick="consultarInforme('CloseVisit', '#m_CloseVisit')" />
</fieldset>
<fieldset id="m_GetUser"><legend>GetUser</legend>
<label for="GetUser_userId">userId</label> <input type="text" id="GetUser_userId" data-parametro="userId" />
<input type="button" value="GetUser" onclick="consultarInforme('GetUser', '#m_GetUser')" />
</fieldset>
<fieldset id="m_EliminarDatosdeVisitante"><legend>EliminarDatosdeVisitante</legend>
<label for="EliminarDatosdeVisitante_identificacion">identificacion</label> <input type="text" id="EliminarDatosdeVisitante_identificacion" data-parametro="identificacion" />
<input type="button" value="EliminarDatosdeVisitante" onclick="consultarInforme('EliminarDatosdeVisitante', '#m_EliminarDatosdeVisitante')" />
</fieldset>
<div id="resultadoInforme"></div>
</asp:Content>
