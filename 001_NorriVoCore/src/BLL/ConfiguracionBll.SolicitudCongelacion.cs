/*
 * Handles a client's plan-freeze request from the mobile app and the check of the gym's terms and
 * conditions. consultarContrato reads the gym configuration and, only when terms must be accepted,
 * the contract text of type 1 and whether the user with that document accepted it.
 * guardarSolicitud refuses a client who already has an open request, or a plan frozen as many
 * times as its plan allows. Otherwise it stores the request, writes the optional base64 support
 * file to disk and mails the client, and the approving employee when one is configured, through
 * enviarCorreosSolicitud. cantidadDIasAntesSolicitarongelacion gives the days of notice a request
 * needs, for a gym passed as a parameter.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public partial class ConfiguracionBll
    {
        /// <summary>
        /// The answer is filled in levels: requiereAceptarTermino from the configuration, then
        /// gimTieneContrato, then contratoAceptado. Flags of a level that is never reached keep
        /// their default false. So when requiereAceptarTermino is false the other members carry no
        /// meaning, and when no contract exists contratoAceptado is false.
        /// </summary>
        public respuestaContratoGeneral consultarContrato(string documento)
        {
            tblConfiguracion config = new tblConfiguracion();
            gim_contrato contrato = new gim_contrato();
            respuestaContratoGeneral resp = new respuestaContratoGeneral();
            gim_usuarios usuario = new gim_usuarios();
            using (AbstractEntityDataContext gymdc = new AbstractEntityDataContext(_cdgimnasio))
            {
                config = gymdc.tblConfiguracion.Where(x => x.cdgimnasio == _cdgimnasio).FirstOrDefault();
                // Convert.ToBoolean reads an unset (null) flag as false, so a gym that never set
                // the option does not ask for terms.
                if (Convert.ToBoolean(config.bitSolicitarAceptacionTerminos))
                {
                    // Only the first contract of type 1 is used; its text is what the client is
                    // asked to accept.
                    contrato = gymdc.gim_contrato.Where(x => x.int_fkTipoContrato == 1).FirstOrDefault();
                    resp.requiereAceptarTermino = true;
                    if (contrato != null)
                    {
                        resp.gimTieneContrato = true;
                        resp.contrato = contrato.cont_texto;
                        // The user is found by document in gim_usuarios. When no user has it,
                        // contratoAceptado stays false although the contract exists, and a null
                        // acceptance flag also counts as not accepted.
                        usuario = gymdc.gim_usuarios.Where(x => x.usu_documento == documento).FirstOrDefault();
                        if(usuario != null)
                        {
                            if (!Convert.ToBoolean(usuario.bitAceptaTerminosCondiciones))
                            {
                                resp.contratoAceptado = false;
                            }else
                            {
                                resp.contratoAceptado = true;
                            }
                        }
                    }
                    else
                    {
                        resp.gimTieneContrato = false;
                    }

                }
                else
                {
                    resp.requiereAceptarTermino = false;
                }
            

            }
            return resp;

        }


        public class respuestaContratoGeneral
        {
            public string contrato { get; set; }
            public bool contratoAceptado { get; set; }
            public bool requiereAceptarTermino { get; set; }
            public bool gimTieneContrato { get; set; }
        }

        /// <summary>
        /// Business refusals come back as text, not exceptions: a result starting with "ERROR;" is
        /// a refusal whose reason follows the semicolon, and anything else is the success message.
        /// The steps run in a fixed order: open-request check, freeze limit, insert, file write,
        /// mails. A failing file write or mail therefore happens after the request row is already
        /// saved.
        /// </summary>
        public string guardarSolicitud(eSolicitudCongelacion solicitud)
        {
            string folder = ConfigurationManager.AppSettings["pathDocumentosSoporteCongelaciones"].ToString();
            DateTime fecha = DateTime.Now; 
            // The stored file name is a 32-digit GUID without dashes ("N" format), an underscore
            // and the file-name part of solicitud.extension, so equal upload names never overwrite
            // each other: "fotos/recibo.png" gives "<guid>_recibo.png". The same name is used on
            // disk, in DocumentoSoporteURL and in the mails.
            string r = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(solicitud.extension);
            gim_congelacion_solicitud solicitudDb = new gim_congelacion_solicitud();
            using (var gymdc = new AbstractEntityDataContext(_cdgimnasio))
            {

                // A request counts as open while it is pending activation (true or null) and not
                // approved (false or null), so rows with the flags unset also block a new one. The
                // check is by client document only, so one open request blocks requests for every
                // plan of that client.
                solicitudDb = gymdc.gim_congelacion_solicitud.Where(x => x.ClienteIdentificacion == solicitud.documento && (x.estaPendienteActivacion == true || x.estaPendienteActivacion == null) && (x.esAprobada == false || x.esAprobada == null)).FirstOrDefault();
                var cliente = gymdc.gim_clientes.Where(x => x.cli_identifi == solicitud.documento).FirstOrDefault();

                if (solicitudDb == null)
                {
                    // planId is tried first as an invoice id (cdplusu) and then as a courtesy id
                    // (cdplusuesp); when both tables hold that id the invoice wins.
                    gim_planes_usuario plan = gymdc.gim_planes_usuario.Where(x => x.cdplusu == solicitud.planId).FirstOrDefault();
                    gim_planes_usuario_especiales plan2 = gymdc.gim_planes_usuario_especiales.Where(x => x.cdplusuesp == solicitud.planId).FirstOrDefault();
                    // Defaults when planId is found in neither table: the request is still stored
                    // with PlanId 0, invoice 0 and type "factura", and the mails name the plan
                    // "Gimnasio".
                    gim_planes PLAN = new gim_planes();
                    String nombrePlan = "Gimnasio";
                    int param1 = 0;
                    int fac = 0;
                    bool esFacturaNormal = true;
                    if (plan != null)
                    {
                        esFacturaNormal = true;
                        PLAN = gymdc.gim_planes.Where(x => x.pla_codigo == plan.plusu_codigo_plan).FirstOrDefault();
                        fac = plan.plusu_numero_fact;
                        nombrePlan = PLAN.pla_descripc;
                        param1 = PLAN.pla_codigo;
                        nombrePlan = gymdc.gim_planes.Where(x => x.pla_codigo == plan.plusu_codigo_plan).FirstOrDefault().pla_descripc;
                        // Each gim_con_fac row with the invoice number is one past freeze of that
                        // invoice, and reaching pla_nummax_congela refuses the request. With a
                        // maximum of 2 and two rows, the result is "ERROR;El plan se ha congelado
                        // 2 veces, y no puede ser congelado nuevamente".
                        if (gymdc.gim_con_fac.Where(x => x.num_fac_con == plan.plusu_numero_fact).ToList() != null && gymdc.gim_con_fac.Where(x => x.num_fac_con == plan.plusu_numero_fact).ToList().Count >= PLAN.pla_nummax_congela)
                        {
                            string verror = "ERROR;El plan se ha congelado " + gymdc.gim_con_fac.Where(x => x.num_fac_con == plan.plusu_numero_fact).ToList().Count + " veces, y no puede ser congelado nuevamente";
                            return verror;
                        }

                    }
                    else if (plan2 != null)
                    {
                        // Courtesy path: past freezes are counted in gim_con_fac_esp instead, and
                        // the request is stored with tipo_fac "cortesia".
                        esFacturaNormal = false;
                        PLAN = gymdc.gim_planes.Where(x => x.pla_codigo == plan2.plusu_codigo_plan).FirstOrDefault();
                        fac = Convert.ToInt32(plan2.plusu_numero_fact);
                        nombrePlan = PLAN.pla_descripc;
                        param1 = PLAN.pla_codigo;
                        nombrePlan = gymdc.gim_planes.Where(x => x.pla_codigo == plan2.plusu_codigo_plan).FirstOrDefault().pla_descripc;
                        if (gymdc.gim_con_fac_esp.Where(x => x.num_fac_con == plan2.plusu_numero_fact).ToList() != null && gymdc.gim_con_fac_esp.Where(x => x.num_fac_con == plan2.plusu_numero_fact).ToList().Count >= PLAN.pla_nummax_congela)
                        {
                            string verror = "ERROR;El plan se ha congelado " + gymdc.gim_con_fac_esp.Where(x => x.num_fac_con == plan2.plusu_numero_fact).ToList().Count + " veces, y no puede ser congelado nuevamente";
                            return verror;
                        }
                    }


                    solicitudDb = new gim_congelacion_solicitud()
                    {
                        ClienteIdentificacion = solicitud.documento,
                        FechaRegistro = DateTime.Now,
                        FechaCongelacionDesde = solicitud.fechaInicia,
                        FechaCongelacionHasta = solicitud.fechaFin,
                        DocumentoSoporteURL = solicitud.archivo != null ? "/DocumentosSoporteCongelacion/" + r : null,
                        PlanId = param1,
                        num_fac = fac,
                        tipo_fac = esFacturaNormal == true ? "factura" : "cortesia",
                        SucursalId = solicitud.sucursal,
                        MensajeCliente = solicitud.mensajeCliente,
                        cdgimnasio = _cdgimnasio
                    };
                    // The request is committed before the file is written and before the mails go
                    // out, so a failure in either leaves the request stored.
                    gymdc.gim_congelacion_solicitud.InsertOnSubmit(solicitudDb);
                    gymdc.SubmitChanges();
                    if (solicitud.archivo != null)
                    {
                        string direccionArchivo = Path.Combine(folder + "//DocumentosSoporteCongelacion//", r);
                        // Only the text after the first comma is decoded, as in a data URL
                        // "data:<type>;base64,<payload>". Text with no comma makes the index
                        // throw, and invalid base64 makes FromBase64String throw a
                        // FormatException.
                        string ba64 = solicitud.archivo.Split(',')[1];
                        byte[] bytes = Convert.FromBase64String(ba64);
                        File.WriteAllBytes(direccionArchivo, bytes);
                    }
                    var oGimnasio = gymdc.gim_gimnasio.Where(x => x.cdgimnasio == _cdgimnasio).FirstOrDefault();

                    NorriVo.Core.DAL.tblConfiguracion config = gymdc.tblConfiguracion.Where(x => x.cdgimnasio == _cdgimnasio).FirstOrDefault();
                    // The approver is the employee whose identification equals the configured
                    // ddlAprobador. Without a configuration row or a matching employee, only the
                    // client is mailed.
                    var aprobador = config == null ? null : gymdc.gim_empleados.Where(x => x.emp_identifi == config.ddlAprobador).FirstOrDefault();

                    // Dates go out in the "d" short date pattern of the current culture. The
                    // attachment argument is the generated file name, or "" when no file came.
                    // This tipo text contains "cliente", which selects the client template.
                    enviarCorreosSolicitud(solicitud.documento, cliente.cli_nombres, nombrePlan, solicitud.fechaInicia.Date.ToString("d"), solicitud.fechaFin.Date.ToString("d"), solicitud.mensajeCliente, solicitud.archivo != null ? r : "", oGimnasio.gim_nombre_gimnasio, "Solicitud de congelación de plan en la app móvil para el cliente", cliente.cli_mail, "");
                    if (aprobador != null)
                        enviarCorreosSolicitud(solicitud.documento, cliente.cli_nombres, nombrePlan, solicitud.fechaInicia.Date.ToString("d"), solicitud.fechaFin.Date.ToString("d"), solicitud.mensajeCliente, solicitud.archivo != null ? r : "", oGimnasio.gim_nombre_gimnasio, "Solicitud de congelación de plan en la app móvil para el empleado", aprobador.emp_mail, aprobador.emp_nombre);

                    return "Solicitud creada correctamente";
                }
                else
                {
                    return "ERROR;Ya hay una solicitud de congelación para este plan";
                }
            }
        }

        /// <summary>
        /// Logs the send in gim_envio_mail and sends one mail. The next log number, the last id
        /// plus 1, is handed to the body templates before the log row is inserted. The row is
        /// inserted whether or not the send then succeeds, and the return value is the send result
        /// alone.
        /// </summary>
        public bool enviarCorreosSolicitud(string documento, string cliente, string plan, string fechaInicio, string fechaFinal, string motivo, string archivo, string gymNombre, string tipo, string email, string NombreEmpleado)
        {
            EnviomailBll bll = new EnviomailBll(_cdgimnasio);
            int ns = bll.GetLastId() + 1;
            gim_envio_mail entidadMail = new gim_envio_mail();
            entidadMail.fecha_envio = DateTime.Now;
            entidadMail.tipo_envio = tipo;
            entidadMail.cdgimnasio = _cdgimnasio;
            entidadMail.cdcliente = documento;
            entidadMail.activo = true;
            var cuerpo = new string[0];
            EnvioMail mail = new EnvioMail();
            Random rnd = new Random();
            int asd = rnd.Next(100000, 999999);
            string secureGuid = asd.ToString();
            // Any tipo containing "cliente" selects the client template; every other text, such as
            // the employee notice, selects the employee template with NombreEmpleado.
            if (tipo.Contains("cliente") == true)
            {
                cuerpo = mail.Cuerpo_Correo_CongelacionCliente(cliente, plan, fechaInicio, fechaFinal, motivo, archivo, gymNombre, ns, _cdgimnasio);
            }
            else
            {
                cuerpo = mail.Cuerpo_Correo_CongelacionEmpleado(cliente, plan, fechaInicio, fechaFinal, motivo, archivo, gymNombre, ns, _cdgimnasio, NombreEmpleado);
            }
            bll.Insert(entidadMail);
            return mail.Enviar_Correo_Desde_Gimnasio(_cdgimnasio, email, cuerpo[1], cuerpo[0]);
        }


        /// <summary>
        /// Reads idDiasParaSolicitarAntelacion for gym gym. With no configuration row the answer is
        /// 7; a row whose value is null gives 0, because Convert.ToInt32 reads null as 0.
        /// </summary>
        public int cantidadDIasAntesSolicitarongelacion(int gym)
        {
            tblConfiguracion config = new tblConfiguracion();
            using (var gymdc = new AbstractEntityDataContext(gym))
            {
                config = gymdc.tblConfiguracion.Where(x => x.cdgimnasio == gym).FirstOrDefault();
            }
            int valor;
            if(config != null)
            {
                valor = Convert.ToInt32(config.idDiasParaSolicitarAntelacion);
            }else
            {
                valor = 7;
            }
            return valor;
        }
    }
}
