/*
 * Appends timestamped lines to daily text log files under the root folder RutaRaiz. Error entries
 * go to Errores-dd-MM-yyyy.log directly in that root, after an Errores subfolder is created if
 * absent. Notifications go to Log-dd-MM-yyyy.log inside a Notificaciones subfolder. Each write
 * opens the file for append, writes one line and closes it, so nothing stays open between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace Errores
{
    [Serializable]
    public class dLogs
    {
        public string RutaRaiz = "";

        public dLogs(string ruta)
        {
            this.RutaRaiz = ruta;
        }

        /// <summary>
        /// Needs a live ASP.NET request, because the root is resolved through HttpContext.Current
        /// against the current request path.
        /// </summary>
        public dLogs()
        {
            this.RutaRaiz = HttpContext.Current.Server.MapPath("Errores");
        }

        public void EscribirError(Exception Ex)
        {
            this.CrearCarpetaLogsSinoExisteError();
            // With an inner exception, only the inner message and the last file reference in its
            // stack trace are logged; the outer exception's text is not written in this branch.
            if (Ex.InnerException != null)
            {
                string stackTrace = Ex.InnerException.StackTrace.ToString();
                int inicio = stackTrace.LastIndexOf(@"\") + 1;
                stackTrace = stackTrace.Substring(inicio);
                int length = stackTrace.IndexOf("\r\n");
                if (length >= 0)
                {
                    stackTrace = stackTrace.Substring(0, length);
                }
                StreamWriter writer = null;
                writer = File.AppendText(this.RutaRaiz + @"\Errores-" + DateTime.Now.ToString("dd-MM-yyyy") + ".log");
                // Remove drops the message's final character, so "Failed." is logged as "Failed".
                writer.WriteLine(DateTime.Now.ToString("hh:mm:ss") + " --> " + Ex.InnerException.Message.Remove(Ex.InnerException.Message.Length - 1) + " en " + stackTrace);
                writer.Close();
            }
            else
            {
                // Without an inner exception, the full ToString text is cut after its last
                // backslash. No newline trimming is done here, so later trace lines can follow in
                // the same entry.
                string traza = Ex.ToString();
                int inicio = traza.LastIndexOf(@"\") + 1;
                traza = traza.Substring(inicio);
                StreamWriter writer2 = null;
                writer2 = File.AppendText(this.RutaRaiz + @"\Errores-" + DateTime.Now.ToString("dd-MM-yyyy") + ".log");
                writer2.WriteLine(DateTime.Now.ToString("hh:mm:ss") + " --> " + Ex.Message.Remove(Ex.Message.Length - 1) + " en " + traza);
                writer2.Close();
            }
        }

        public void EscribirError(string Ex)
        {
            // Null or empty text is ignored, and no folder is created.
            if (!string.IsNullOrEmpty(Ex))
            {
                this.CrearCarpetaLogsSinoExisteError();
                StreamWriter writer = null;
                writer = File.AppendText(this.RutaRaiz + @"\Errores-" + DateTime.Now.ToString("dd-MM-yyyy") + ".log");
                writer.WriteLine(DateTime.Now.ToString("hh:mm:ss") + " --> " + Ex);
                writer.Close();
            }
        }

        public void EscribirNotificaciones(string Mensaje)
        {
            this.CrearCarpetaLogsSinoExiste();
            StreamWriter writer = null;
            writer = File.AppendText(this.RutaRaiz + @"\Notificaciones\Log-" + DateTime.Now.ToString("dd-MM-yyyy") + ".log");
            writer.WriteLine(DateTime.Now.ToString("hh:mm:ss") + " --> " + Mensaje);
            writer.Close();
        }

        private void CrearCarpetaLogsSinoExiste()
        {
            DirectoryInfo info = new DirectoryInfo(this.RutaRaiz + @"\Notificaciones");
            if (!info.Exists)
            {
                info.Create();
            }
        }

        private void CrearCarpetaLogsSinoExisteError()
        {
            DirectoryInfo info = new DirectoryInfo(this.RutaRaiz + @"\Errores");
            if (!info.Exists)
            {
                info.Create();
            }
        }
    }
}
