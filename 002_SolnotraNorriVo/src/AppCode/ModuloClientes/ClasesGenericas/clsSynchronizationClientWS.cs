/*
 * Reads and sends client personal data through an external SOAP person service, using per-club
 * credentials stored encrypted in the configuration. GetDataClientPrivotec reads and decrypts
 * those credentials and calls GetClientPrivotec. GetClientPrivotec maps the local identification
 * type to the service's code, queries the service and passes any returned person to
 * LlenarEntidadCliente, which copies it into a clsDatosCliente. EquivalenciasBLL translates in
 * both directions: local ids to service codes for requests, and service codes back to local ids
 * for responses. Errors are absorbed at every level: the public read method returns an empty
 * object instead of null, and the save method discards every exception.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.AppCode.ModuloClientes.ClasesGenericas
{
    public class clsSynchronizationClientWS
    {
        public clsSynchronizationClientWS()
        {

        }

        /// <summary>
        /// Always returns a clsDatosCliente, never null. Missing configuration, missing or
        /// undecryptable credentials, a null result from GetClientPrivotec and any exception all
        /// give a new empty object. Callers must therefore inspect its fields to tell a found
        /// client from a miss.
        /// </summary>
        public clsDatosCliente GetDataClientPrivotec(string tipoId, string id, int gymId)
        {
            try
            {
                DesEncriptaRALTERO DesEncr = new DesEncriptaRALTERO();
                tblConfiguracion DatosConfig = new tblConfiguracion();
                clsDatosCliente DatosCliente = new clsDatosCliente();
                ConfiguracionBll objConfigBLL = new ConfiguracionBll(gymId);
                string user = string.Empty;
                string pass = string.Empty;

                DatosConfig = objConfigBLL.GetConfiguration(gymId);
                if (DatosConfig != null)
                {
                    // Calling ToString on a null stored value throws. The outer catch turns that
                    // into the same empty result as the else branch.
                    if (!string.IsNullOrEmpty(DatosConfig.strUsuarioPRIVOTEC.ToString()) && !string.IsNullOrEmpty(DatosConfig.strContrasenaPRIVOTEC.ToString()))
                    {
                        user = DesEncr.DesEncriptar(DatosConfig.strUsuarioPRIVOTEC.ToString());
                        pass = DesEncr.DesEncriptar(DatosConfig.strContrasenaPRIVOTEC.ToString());

                        // Decryption is checked separately because a stored value can decrypt to
                        // an empty string. In that case the empty object created above is returned
                        // without calling the service.
                        if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pass))
                        {
                            DatosCliente = this.GetClientPrivotec(user, pass, tipoId, id, gymId) ?? new clsDatosCliente();
                        }
                        return DatosCliente;
                    }
                    else
                    {
                        return DatosCliente;
                    }
                }
                else
                {
                    return DatosCliente;
                }
            }
            catch (Exception)
            {
                clsDatosCliente DatosCliente = new clsDatosCliente();
                return DatosCliente;
            }
        }

        /// <summary>
        /// Returns null when the credentials are empty, when the service reports no person or an
        /// error, or on any exception, including a non-numeric tipoId. When the service returns a
        /// person, the filled client comes back with the caller's tipoId and id copied in, so they
        /// match the request.
        /// </summary>
        public clsDatosCliente GetClientPrivotec(string user, string pwd, string tipoId, string id, int gymId)
        {
            try
            {
                clsDatosCliente DatosReturn = new clsDatosCliente();
                EquivalenciasBLL objEquivBll = new EquivalenciasBLL();
                gim_Equivalencias DatosEquiv = new gim_Equivalencias();
                string tipoIdReal = string.Empty;
                string strMensaje = string.Empty;
                string tabla = string.Empty;
                string[] vCadena;

                IClienteSoapServicev1p1 svc = new IClienteSoapServicev1p1();
                ServiceRequestHeader request_h = new ServiceRequestHeader();
                UsuarioID userSoap = new UsuarioID();
                Aplicacion aplications = new Aplicacion();
                Auditoria auditoria = new Auditoria();
                consultarDatosBasicosPersonaRequest request = new consultarDatosBasicosPersonaRequest();
                consultarDatosBasicosPersonaResponse response = new consultarDatosBasicosPersonaResponse();
                TipoDocumento tipoDoc = new TipoDocumento();
                DocumentoIdentidad documento = new DocumentoIdentidad();

                //consume web service
                if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pwd))
                {
                    // The credentials are nested user, then application, then audit, then request
                    // header. The header is attached to the proxy before the call so the request
                    // below carries it.
                    userSoap.login = user;
                    userSoap.password = pwd;
                    aplications.usuarioAPP = userSoap;
                    auditoria.aplicacion = aplications;
                    request_h.auditoria = auditoria;
                    request_h.messageID = "consultarDatosBasicosPersonaRequest";
                    svc.ServiceRequestHeaderValue = request_h;

                    tabla = "gim_tipo_identificacion";
                    // Translates the local identification type id into the service's document-type
                    // code. Convert.ToInt32 throws on a non-numeric tipoId, which ends in the
                    // catch and a null result.
                    DatosEquiv = objEquivBll.GetEquivalencia(tabla, Convert.ToInt32(tipoId), gymId, 2, 0);

                    if (DatosEquiv != null)
                    {
                        if (DatosEquiv.equi_strEquivalencia != null)
                        {
                            tipoIdReal = DatosEquiv.equi_strEquivalencia.ToString().Trim();
                        }
                    }
                    if (!string.IsNullOrEmpty(tipoIdReal))
                    {
                        tipoDoc.codigo = tipoIdReal;
                        documento.numero = id;
                        documento.tipoDocumento = tipoDoc;
                        request.dni = documento;
                        response = svc.consultarDatosBasicosPersona(request);
                    }
                    else
                    {
                        // When no type is mapped, the service is not called. Setting strMensaje
                        // here stops the branch below from replacing the result with null, so the
                        // caller receives an object whose message is "NoTI".
                        DatosReturn.strMensaje = "NoTI";
                    }
                    if (response.personaNatural != null)
                    {
                        DatosReturn = this.LlenarEntidadCliente(response.personaNatural, gymId);
                        DatosReturn.strTipoId = tipoId;
                        DatosReturn.strIdCliente = id;
                    }
                    else
                    {
                        if (DatosReturn.strMensaje == null || DatosReturn.strMensaje == "")
                        {
                            // A SUCCESS status with no person means the service found nobody for
                            // that document. Any other status is handled as an error, but both
                            // paths return null.
                            if (svc.ServiceResponseHeaderValue.statusInfo.codeMajor.codigo == "SUCCESS")
                            {
                                DatosReturn = null;
                            }
                            else
                            {
                                // Takes the third colon-separated piece of the status description
                                // and cuts from its second character, with a length equal to the
                                // index of the first period, so the period is kept. Example: "A:B:
                                // abc. d" gives " abc. d", IndexOf('.') is 4, and Substring(1, 4)
                                // is "abc.". Fewer than three pieces throw and end in the catch.
                                vCadena = svc.ServiceResponseHeaderValue.statusInfo.descripcion.text.Split(':');
                                strMensaje = vCadena[2].Substring(1, vCadena[2].IndexOf('.'));
                                DatosReturn = null;
                            }
                        }
                    }
                }
                else
                {
                    DatosReturn = null;
                }
                return DatosReturn;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies a service person into a clsDatosCliente, translating the sex code back to a local
        /// id. Failures inside the name block or the address block blank only those fields. Any
        /// other exception returns a new empty object.
        /// </summary>
        private clsDatosCliente LlenarEntidadCliente(PersonaNatural personaNatural, int gymId)
        {
            try
            {
                clsDatosCliente DatosCliente = new clsDatosCliente();
                EquivalenciasBLL objEquivBll = new EquivalenciasBLL();
                gim_Equivalencias DatosEquiv = new gim_Equivalencias();
                string[] vCadena;
                string tabla = string.Empty;
                // An unset birth date (DateTime.MinValue) falls back to today in the else.
                if (personaNatural.demografia.fechaNacimiento != null && personaNatural.demografia.fechaNacimiento != DateTime.MinValue)
                {
                    DatosCliente.dtmFechaNac = personaNatural.demografia.fechaNacimiento;
                    // Year, month and day are split out only for a real birth date. The today
                    // fallback does not set them.
                    DatosCliente.intAno = DatosCliente.dtmFechaNac.Year;
                    DatosCliente.intMes = DatosCliente.dtmFechaNac.Month;
                    DatosCliente.intDia = DatosCliente.dtmFechaNac.Day;
                }
                else
                    DatosCliente.dtmFechaNac = DateTime.Today;

                tabla = "gim_sexos";
                // GetIdReal maps the service's sex code back to the local table id. If no
                // equivalence is found, reading its property throws and the outer catch returns an
                // empty client. A person with no sex data gets local id 1.
                if (personaNatural.demografia.sexo != null)
                {
                    DatosEquiv = objEquivBll.GetIdReal(tabla, personaNatural.demografia.sexo.codigo.ToString(), gymId, 2, 0);
                    DatosCliente.intGenero = Convert.ToInt32(DatosEquiv.equi_intIdTabla.ToString());
                }
                else
                    DatosCliente.intGenero = 1;

                // Only the first phone number and the first email are used. A null array gives an
                // empty string.
                if (personaNatural.persona.telefono != null)
                    DatosCliente.strTelefono = personaNatural.persona.telefono[0].numero.ToString();
                else
                    DatosCliente.strTelefono = string.Empty;
                if (personaNatural.persona.emailContacto != null)
                    DatosCliente.strCorreo = personaNatural.persona.emailContacto[0].address.ToString();
                else
                    DatosCliente.strCorreo = string.Empty;
                try
                {
                    if (personaNatural.nombre[0].parteNombreValor != null)
                        DatosCliente.strNombre = personaNatural.nombre[0].parteNombreValor.ToString();
                    else
                        DatosCliente.strNombre = string.Empty;

                    // Surnames arrive as one space-separated string in the second name part. Two
                    // words fill both surname fields. With more words, the first goes to
                    // strPrimerApellido and the rest are joined with commas, so "A B C" gives "A"
                    // and "B,C". A single word becomes strPrimerApellido unchanged.
                    if (personaNatural.nombre[1].parteNombreValor != null)
                        vCadena = personaNatural.nombre[1].parteNombreValor.ToString().Split(' ');
                    else
                        vCadena = null;
                    // A null surname value leaves vCadena null. That case, like a name array with
                    // fewer than two parts, throws into the catch below, which blanks all three
                    // name fields.
                    if (vCadena.Length == 2)
                    {
                        DatosCliente.strPrimerApellido = vCadena[0].ToString();
                        DatosCliente.strSegundoApellido = vCadena[1].ToString();
                    }
                    else if (vCadena.Length > 2)
                    {
                        DatosCliente.strPrimerApellido = vCadena[0].ToString();
                        for (int i = 1; i < vCadena.Length; i++)
                        {
                            if (string.IsNullOrEmpty(DatosCliente.strSegundoApellido))
                                DatosCliente.strSegundoApellido = vCadena[i].ToString();
                            else
                                DatosCliente.strSegundoApellido += "," + vCadena[i].ToString();
                        }
                        DatosCliente.strSegundoApellido.TrimEnd(',');
                    }
                    else
                    {
                        DatosCliente.strPrimerApellido = personaNatural.nombre[1].parteNombreValor.ToString();
                        DatosCliente.strSegundoApellido = string.Empty;
                    }
                }
                catch
                {
                    DatosCliente.strNombre = string.Empty;
                    DatosCliente.strPrimerApellido = string.Empty;
                    DatosCliente.strSegundoApellido = string.Empty;
                }
                try
                {
                    // Only the first location's address is read. A null or empty location array
                    // lands in the catch and gives an empty address.
                    if (personaNatural.persona.ubicacion[0].direccion != null)
                        DatosCliente.strDireccion = personaNatural.persona.ubicacion[0].direccion.ToString();
                    else
                        DatosCliente.strDireccion = string.Empty;
                }
                catch
                {
                    DatosCliente.strDireccion = string.Empty;
                }
                return DatosCliente;
            }
            catch
            {
                clsDatosCliente DatosCliente = new clsDatosCliente();
                return DatosCliente;
            }
        }

        /// <summary>
        /// Intended to push a registered client to the registry. The whole body is gated by
        /// modoPrivotec, which is always false here, and every exception is swallowed.
        /// </summary>
        public void SaveClientPRIVOTEC(eDatosRegistro datosRegistro, string identificacion)
        {
            try
            {
                tblConfiguracion DatosConfig = new tblConfiguracion();
                DesEncriptaRALTERO DesEncr = new DesEncriptaRALTERO();
                ConfiguracionBll objConfigBLL = new ConfiguracionBll(datosRegistro.cdgimnasio);

                DatosConfig = objConfigBLL.GetConfiguration(datosRegistro.cdgimnasio);
                if (DatosConfig != null)
                {
                    bool modoPrivotec = false;
                    if (modoPrivotec)
                    {
                        string user = string.Empty;
                        string pass = string.Empty;
                        // The credentials are decrypted only when both stored values are present.
                        // Otherwise both stay empty and no request is built.
                        if (DatosConfig.strUsuarioPRIVOTEC != null && DatosConfig.strContrasenaPRIVOTEC != null)
                        {
                            user = DesEncr.DesEncriptar(DatosConfig.strUsuarioPRIVOTEC.ToString());
                            pass = DesEncr.DesEncriptar(DatosConfig.strContrasenaPRIVOTEC.ToString());
                        }
                        else
                        {
                            user = string.Empty;
                            pass = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pass))
                        {
                            IClienteSoapServicev1p1 svc = new IClienteSoapServicev1p1();
                            ServiceRequestHeader request_h = new ServiceRequestHeader();
                            UsuarioID userSoap = new UsuarioID();
                            Aplicacion aplications = new Aplicacion();
                            Auditoria auditoria = new Auditoria();
                            TipoDocumento tipoDoc = new TipoDocumento();
                            DocumentoIdentidad documento = new DocumentoIdentidad();
                            Direccion[] addres = new Direccion[1] { new Direccion() };
                            Email[] mail = new Email[1] { new Email() };
                            Demografia genero = new Demografia();
                            Persona ubication = new Persona();
                            PersonaNatural asingPerson = new PersonaNatural();
                            guardarPersonaRequest asingRequest = new guardarPersonaRequest();
                            GeneroPersona generoPerson = new GeneroPersona();
                            TipoDireccion[] typeAddres = new TipoDireccion[1] { new TipoDireccion() };
                            Telefono[] tel = new Telefono[1] { new Telefono() };
                            TipoTelefono typeTel = new TipoTelefono();
                            ParteNombre[] nameClient = new ParteNombre[2] { new ParteNombre(), new ParteNombre() };
                            guardarPersonaResponse resultGuardar = new guardarPersonaResponse();
                            ServiceResponseHeader resultResponse = new ServiceResponseHeader();
                            Pais pais = new Pais();
                            Departamento dpto = new Departamento();
                            Ciudad city = new Ciudad();
                            EquivalenciasBLL objEquivBll = new EquivalenciasBLL();
                            gim_Equivalencias DatosEquiv = new gim_Equivalencias();
                            SucursalesBll objSucBLL = new SucursalesBll();
                            gim_sucursales objSuc = new gim_sucursales();
                            GimnasioBll objGymBLL = new GimnasioBll(datosRegistro.cdgimnasio);
                            gim_gimnasio objGym = new gim_gimnasio();

                            int idCiudad = 0, idDpto = 0, idPais = 0;
                            string sucNit = string.Empty;
                            string tabla = string.Empty;
                            string tipoId = string.Empty;
                            string ciudadReal = string.Empty;
                            string dptoReal = string.Empty;
                            string paisReal = string.Empty;
                            string sex = string.Empty;

                            userSoap.login = user;
                            userSoap.password = pass;
                            aplications.usuarioAPP = userSoap;
                            auditoria.aplicacion = aplications;
                            request_h.auditoria = auditoria;
                            // Builds the header the same way as the lookup, but with the message
                            // id of the save operation.
                            request_h.messageID = "guardarPersonaRequest";
                            svc.ServiceRequestHeaderValue = request_h;

                            tabla = "gim_tipo_identificacion";
                            // Translates the local identification type into the service code. When
                            // no equivalence exists, the default below is sent instead.
                            DatosEquiv = objEquivBll.GetEquivalencia(tabla, Convert.ToInt32(datosRegistro.typeIdentifiClient), datosRegistro.cdgimnasio, 2, 0);
                            if (DatosEquiv != null)
                            {
                                tipoId = DatosEquiv.equi_strEquivalencia.ToString().Trim(); ;
                            }
                            else
                            {
                                tipoId = "CC"; //Por defecto en Colombia siempre es CC osea Cedula colombiana
                            }
                            tipoDoc.codigo = tipoId;
                            documento.numero = identificacion;
                            documento.tipoDocumento = tipoDoc;
                            ubication.dni = documento;

                            // The single address is sent as a residence ("R") and carries the
                            // registration's free-text address.
                            typeAddres[0].codigo = "R";
                            typeAddres[0].descripcion = "RESIDENCIA";

                            addres[0].direccion = datosRegistro.addres;
                            addres[0].tipoDireccion = typeAddres;
                            // City and department come from the club that owns the chosen branch,
                            // found through the branch's gym NIT, not from the client's own data.
                            // If either id stays 0, the address is sent without region and city.
                            objSuc = objSucBLL.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                            if (objSuc != null)
                            {
                                sucNit = objSuc.suc_strfkGimnasioNit.ToString();
                                objGym = objGymBLL.GetGymByNit(sucNit);
                                if (objGym != null)
                                {
                                    idCiudad = Convert.ToInt32(objGym.gim_ciudad.ToString());
                                    idDpto = Convert.ToInt32(objGym.gim_departamento.ToString());
                                }
                            }

                            if (idCiudad > 0 && idDpto > 0)
                            {
                                tabla = "gim_departamentos";
                                DatosEquiv = objEquivBll.GetEquivalencia(tabla, idDpto, datosRegistro.cdgimnasio, 2, 0);
                                if (DatosEquiv != null)
                                {
                                    dptoReal = DatosEquiv.equi_strEquivalencia.ToString();
                                    dpto.codigo = dptoReal;
                                    addres[0].region = dpto;
                                    // The department equivalence row also supplies the country id.
                                    // The country code is therefore looked up in tblPaises only
                                    // when the department mapping was found.
                                    idPais = Convert.ToInt32(DatosEquiv.equi_intCodDptoPais.ToString());
                                }

                                tabla = "gim_ciudades";
                                // The city lookup passes the department id as its last argument;
                                // the other lookups pass 0 there.
                                DatosEquiv = objEquivBll.GetEquivalencia(tabla, idCiudad, datosRegistro.cdgimnasio, 2, idDpto);
                                if (DatosEquiv != null)
                                {
                                    ciudadReal = DatosEquiv.equi_strEquivalencia.ToString();
                                    city.codigo = ciudadReal;
                                    addres[0].localidad = city;
                                }
                            }

                            if (idPais > 0)
                            {
                                tabla = "tblPaises";
                                DatosEquiv = objEquivBll.GetEquivalencia(tabla, idPais, datosRegistro.cdgimnasio, 2, 0);
                                paisReal = DatosEquiv.equi_strEquivalencia.ToString();
                                pais.codigo = paisReal;
                                addres[0].pais = pais;
                            }
                            if (addres[0] != null)
                            {
                                ubication.ubicacion = addres;
                            }

                            mail[0].address = datosRegistro.mail;
                            mail[0].principal = true;
                            ubication.emailContacto = mail;

                            tabla = "gim_sexos";
                            // Sends sex as the mapped service code, or an empty code when no
                            // equivalence exists. This is the reverse of the GetIdReal lookup used
                            // when reading.
                            DatosEquiv = objEquivBll.GetEquivalencia(tabla, Convert.ToInt32(datosRegistro.genero), datosRegistro.cdgimnasio, 2, 0);
                            if (DatosEquiv != null)
                            {
                                sex = DatosEquiv.equi_strEquivalencia.ToString().Trim(); ;
                            }
                            else
                            {
                                sex = string.Empty;
                            }
                            generoPerson.codigo = sex;
                            genero.sexo = generoPerson;
                            // Convert.ToDateTime parses with the current culture.
                            // fechaNacimientoSpecified must be true, or the XML serializer leaves
                            // the date out of the request.
                            DateTime nac = Convert.ToDateTime(datosRegistro.birthDate);
                            genero.fechaNacimiento = nac;
                            genero.fechaNacimientoSpecified = true;
                            asingPerson.demografia = genero;

                            typeTel.codigo = "R";
                            tel[0].numero = datosRegistro.phone;
                            tel[0].principal = true;
                            tel[0].tipoTelefono = typeTel;
                            ubication.telefono = tel;
                            asingPerson.persona = ubication;
                            // Names are written as two parts, given names first and surnames
                            // second. These are the positions LlenarEntidadCliente reads back as
                            // nombre[0] and nombre[1].
                            nameClient[0].parteNombreTipo = "NOMBRES";
                            nameClient[0].parteNombreValor = datosRegistro.nameClient;
                            nameClient[1].parteNombreTipo = "APELLIDOS";
                            nameClient[1].parteNombreValor = datosRegistro.lastName;
                            asingPerson.nombre = nameClient;
                            asingRequest.personaNatural = asingPerson;
                            resultGuardar = svc.guardarPersona(asingRequest);
                        }
                    }
                }
            }
            catch
            { }
        }
    }

}
