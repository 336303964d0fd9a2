/*
 * Serves the browser's calls for assigning training routines to clients, through static WebMethods
 * that share no state except the employee's ObjSession stored under Session["Empleado"]. Each call
 * reads that session, takes its gym code cdgimnasio and hands the code to a business-layer object
 * built for that call alone. Client lookups turn DataTable rows into small anonymous objects, and
 * the exercise query turns contraindicated and recommended exercises into objects through
 * EjercicioAJson. Deleting a routine removes its dependent rows before the routine row. The write
 * methods catch errors and return the message as text instead of throwing.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Solnotra.NorriVo.AppCode;


namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
    {

        /// <summary>
        /// Returns the exercises of one muscle group for the session's gym through
        /// ListarEjercicios; without a session it throws an exception whose message is
        /// "DeadSession".
        /// </summary>
        [WebMethod]
        public static List<dynamic> CargarEjercicios(int grupo)
        {
            RutinasBll RutinaBLL = new RutinasBll();
            ObjSession session = new ObjSession();
            // The ObjSession built on the line above is replaced at once by the stored object, and
            // the cast gives null when nothing is stored under "Empleado"; the same pattern recurs
            // in every method below.
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if(session==null) throw new Exception("DeadSession");
            return ListarEjercicios(session.cdgimnasio, grupo);
        }

        [WebMethod]
        public static List<dynamic> ConsultarClientes()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // The gym code is given twice, once to build ClientesBll and once to the query itself.
            ClientesBll clienteBLL = new ClientesBll(session.cdgimnasio);
            var clientes = clienteBLL.consularPacientesGetOnlyIdentificationAndName(session.cdgimnasio);
            var Lista = new List<dynamic>();
            // Each row becomes { cli_identifi, nombreApellido }, the name being the given names
            // and the two surnames joined by single spaces; for "Ana", "Ruiz" and an empty second
            // surname the result is "Ana Ruiz " with a trailing space.
            foreach (DataRow c in clientes.Rows)
            {
                Lista.Add(new
                {
                    cli_identifi = c["cli_identifi"].ToString(),
                    nombreApellido =c["cli_nombres"].ToString() +" "+ c["cli_primer_apellido"].ToString() + " " + c["cli_segundo_apellido"].ToString()
                });
            }

            return Lista;
        }

        /// <summary>
        /// Returns one object with two lists, Contraindicaciones and Recomendaciones, for the
        /// client identification passed in; each element comes from EjercicioAJson using the
        /// exercise, its muscle group and the strNota of the matching record.
        /// </summary>
        [WebMethod]

        public static dynamic ConsultarEjerciciosCYR(string cliente)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];

            EjerciciosContraindicadosBll contraindicacionBll = new EjerciciosContraindicadosBll(session.cdgimnasio);
            EjerciciosRecomendadosBll recomendacionBll = new EjerciciosRecomendadosBll(session.cdgimnasio);

            List<EjerciciosContraindicadosBll.ResultadoEjerciciosContraindicados> contraindicaciones = contraindicacionBll.ConsultarEjerciciosContraindicadosCliente(session.cdgimnasio, cliente);
            List<EjerciciosRecomendadosBll.ResultadoEjerciciosRecomendados> recomendaciones = recomendacionBll.ConsultarEjerciciosRecomendadosCliente(session.cdgimnasio, cliente);

            var listaContraindiciones = new List<dynamic>();
            var listaRecomendaciones = new List<dynamic>();


            foreach (var c in contraindicaciones)
            {
                listaContraindiciones.Add(EjercicioAJson(c.ejercicio, c.grupoMuscular, c.contraindicacion.strNota));
            }

            foreach (var r in recomendaciones)
            {
                listaRecomendaciones.Add(EjercicioAJson(r.ejercicio, r.grupoMuscular, r.recomendacion.strNota));
            }

            return new
            {
                Contraindicaciones = listaContraindiciones,
                Recomendaciones = listaRecomendaciones
            };
        }

        [System.Web.Services.WebMethod]
        public static string EliminarRutina(int idRutina)
        {


            // Returns "" on success and the exception message on failure, so the caller tells the
            // two cases apart by whether the text is empty.
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                RutinasClientesBll RutinasClientesBLL = new RutinasClientesBll(session.cdgimnasio);
                RutinaEjercicioClienteBll RutinaEjercicioClienteBLL = new RutinaEjercicioClienteBll(session.cdgimnasio);
                RutinaXObjetivoClienteBll RutinaObjetivoClienteBLL = new RutinaXObjetivoClienteBll(session.cdgimnasio);



                // Objective links go first, then the routine's exercise rows, and the routine row
                // last; each call runs on its own, so when a later step throws, the deletes
                // already done stay done.
                RutinaObjetivoClienteBLL.Eliminar(idRutina);
                RutinaEjercicioClienteBLL.EliminarPorRutina(idRutina);
                RutinasClientesBLL.Eliminar(session.cdgimnasio, idRutina);

                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }


        }

        /// <summary>
        /// Logs a "Rutina Cliente" mail record and mails the client a routine link. Handled
        /// outcomes come back as "Exitoso,..." or "Error,...", with the status before the first
        /// comma; an exception returns only its bare message, without a prefix.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string EnviarCorreoCliente(string Id)
        {
            try
            {
                 int id = 0;
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                EnviomailBll enviomailBLL = new EnviomailBll(session.cdgimnasio);
                string idCliente = Id.ToString();
                // The number passed to the mail body is the current largest id plus one, so 41
                // gives 42; it is read before the new record is inserted.
                id = enviomailBLL.GetLastId() + 1;
                gim_envio_mail envio = new gim_envio_mail();
                envio.fecha_envio = System.DateTime.Now;
                envio.tipo_envio = "Rutina Cliente";
                envio.cdgimnasio = session.cdgimnasio;
                envio.cdcliente = Id.ToString();
                envio.activo = true;  
                string Cuerpo = "";
                EnvioMail envio_mail = new EnvioMail();
                ClientesBll clientebll = new ClientesBll();
                var cliente = clientebll.GetClientePorIdentificacionyGimnasio(idCliente, session.cdgimnasio);


                // The client row is read by column position: columns 2 and 0 go to the body
                // builder, and column 1 is the recipient address that the success text also shows.
                if (cliente.Rows.Count > 0)
                {
                    Cuerpo = envio_mail.Cuerpo_Correo_EnvioRutinaCliente(cliente.Rows[0][2].ToString(), cliente.Rows[0][0].ToString(), id, session.cdgimnasio);
                    
                    // The record is inserted before the mail is sent, so a failed send still
                    // leaves a stored record and returns "Error,No se pudo enviar el correo".
                    enviomailBLL.Insert(envio);




                    if (envio_mail.Enviar_Correo_Desde_Gimnasio(session.cdgimnasio, cliente.Rows[0][1].ToString(), session.NombreGimnasio + " - " + "Descarga tu Rutina de Entrenamiento\u200F", Cuerpo))
                    {
                        return "Exitoso,Hemos enviado un e-mail a la cuenta del cliente: " + cliente.Rows[0][1].ToString() + " donde podra descargar su Rutina";
                    }
                    else return "Error,No se pudo enviar el correo";
                }
                else return "Error,No se encontró el correo del cliente";

            }
            catch (Exception ex)
            {
                return ex.Message;
            }



        }

        /// <summary>
        /// Returns the list that RutinasClientesBll.HabilitarRutina gives; on an exception it
        /// returns a one-element list holding "Error: " followed by the message.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<string> HabilitarRutina(int idRutina, bool habilitado)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                RutinasClientesBll RutinasClientesBLL = new RutinasClientesBll(session.cdgimnasio);
                return RutinasClientesBLL.HabilitarRutina(idRutina, habilitado);
            }
            catch (Exception ex)
            {
                List<string> result = new List<string>();
                result.Add("Error: " + ex.Message);
                return result;
            }


        }

        public static string URLImagenARutaAbsoluta(string urlImagen)
        {
            // Server.MapPath turns a virtual path such as "~/img/x.png" into the physical file
            // path on the web server.
            return HttpContext.Current.Server.MapPath(urlImagen);
        }

        [WebMethod]
        public static List<dynamic> BuscarClienteFiltrado(string strCedNombre)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)HttpContext.Current.Session["Empleado"];
            ClientesBll clienteBLL = new ClientesBll(session.cdgimnasio);
            var clientes = clienteBLL.consultarClientePorFiltro(session.cdgimnasio, strCedNombre);
            var Lista = new List<dynamic>();
            foreach (DataRow c in clientes.Rows)
            {
                Lista.Add(new
                {
                    cli_identifi = c["cli_identifi"].ToString(),
                    nombreApellido = c["cli_nombres"].ToString() + " " + c["cli_primer_apellido"].ToString() + " " + c["cli_segundo_apellido"].ToString()
                });
            }
            return Lista;
        }

        /// <summary>
        /// The body is empty, but a call to it is still a request that reaches the server with the
        /// user's session.
        /// </summary>
        [WebMethod]
        public static void refrescarSession()
        {

        }
    }
}
