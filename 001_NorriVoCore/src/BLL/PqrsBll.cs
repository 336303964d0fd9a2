/*
 * Business logic for PQRS cases: it reads case types, case headers and their message threads,
 * inserts new headers and messages, counts pending cases and updates a header's status. Every
 * method opens its own LINQ to SQL context and disposes it before returning, so no entity or
 * connection outlives a call. The reads and the status update take their context from
 * instanciaOBJCn and so depend on the gym code given to the constructor, while the inserts and the
 * count build the context from their own cdgym argument. The insert, count and update methods
 * swallow exceptions and report failure through their return values.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlTypes;
using System.Data.Linq;

using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class PqrsBll
    {
        /// <summary>
        /// Gym code chosen at construction; 0 means instanciaOBJCn uses the parameterless context
        /// constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public PqrsBll()
        {
            _cdgimnasio = 0;
        }

        public PqrsBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Builds a fresh context per call from _cdgimnasio; callers wrap it in using, so the
        /// context is never shared between methods.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// The argument only gates the query: any positive value returns every row of the case-type
        /// table, unfiltered; zero or negative returns an empty list.
        /// </summary>
        public List<gim_pqrs_tipo_caso> getPqrs(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                var pqrs = new List<gim_pqrs_tipo_caso>();
                if (cdgimnasio > 0)
                {
                    pqrs = (from tipoPQRS in objCn.gim_pqrs_tipo_caso select tipoPQRS).ToList();
                    return pqrs;
                }
                return pqrs;
            }
        }

        /// <summary>
        /// Runs the filter stored procedure over a plain ADO.NET connection that reuses the LINQ
        /// context's connection string, and returns the rows as a DataTable named tblPqrs.
        /// </summary>
        public DataTable getFiltroPqrs(int cdgimnasio, int idCaso, string identificacionCliente, string estado, int idTipoCaso)
        {
            using (var objCn = instanciaOBJCn())
            {
            
                DataTable dt = new DataTable();
                String strConnServer = objCn.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strConnServer))
                {
                    using (SqlCommand cmd = new SqlCommand("[spRpPQRSFiltro]", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0; // zero, no timeout.
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@numeroSolicitud", idCaso);
                        cmd.Parameters.AddWithValue("@DocumentoCliente", identificacionCliente);
                        cmd.Parameters.AddWithValue("@estado", estado);
                        cmd.Parameters.AddWithValue("@idTipocaso",idTipoCaso);


                        // Fill opens and closes the connection itself when it is not already open,
                        // so no explicit Open is needed.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);

                        da.Fill(dt);
                        cmd.Dispose();
                        cn.Close();
                        cn.Dispose();
                        // Callers receive the table under this fixed name, for example when it is
                        // added to a DataSet.
                        dt.TableName = "tblPqrs";
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Headers match only when gym, branch and client id all agree; the argument is trimmed but
        /// the stored id is compared as it is. A non-positive gym code gives an empty list.
        /// </summary>
        public List<gim_pqrs> getEncabezadoPQRS(int cdgym, int sucursal, String identificacion)
        {
            using (var objCn = instanciaOBJCn())
            {
                var encabezado = new List<gim_pqrs>();
                if (cdgym > 0)
                {
                    encabezado = objCn.gim_pqrs.Where(p => p.cdgimnasio == cdgym && p.strIdentificacionCliente == identificacion.Trim() && p.sucursal == sucursal).ToList();
                    return encabezado;
                }
                return encabezado;
            }
        }


        /// <summary>
        /// Three outcomes: a non-positive gym code returns a blank, unsaved gim_pqrs; no matching
        /// case returns null from FirstOrDefault; otherwise the stored header.
        /// </summary>
        public gim_pqrs getEncabezadoPQRSById(int cdgym, int idCaso)
        {
            using (var objCn = instanciaOBJCn())
            {
                var encabezado = new gim_pqrs();
                if (cdgym > 0)
                {
                    encabezado = objCn.gim_pqrs.FirstOrDefault(p => p.intIDCaso == idCaso && p.cdgimnasio== cdgym);
                    return encabezado;
                }
                return encabezado;
            }
        }

        /// <summary>
        /// Returns one case's messages for a client, each with its image turned into a data URI by
        /// getUrlPictureClient. Rows are selected by gym, trimmed client id and case id.
        /// </summary>
        public List<infoMensaje> getMensajesPQRS(int cdgym, int sucursal, String identificacion, int idPQRS)
        {
            using (var objCn = instanciaOBJCn())
            {
                var mensajes = new List<infoMensaje>();
                if (cdgym > 0)
                {

                    mensajes = (objCn.gim_pqrs_mensaje.Where(mensaje => mensaje.cdgimnasio == cdgym && mensaje.IdentificacionCliente == identificacion.Trim() && mensaje.intIDCaso == idPQRS)).Select(mensaje => new infoMensaje()
                    {
                        intIDMensaje = mensaje.intIDMensaje,
                        txtMensaje = mensaje.txtMensaje,
                        cdgimnasio = (int)mensaje.cdgimnasio,
                        sucursal = (int)mensaje.sucursal,
                        fechaCreacion = mensaje.fechaCreacion,
                        IdentificacionCliente = mensaje.IdentificacionCliente,
                        IdentificacionEmpleado = mensaje.IdentificacionEmpleado,
                        nombreEmpleado = mensaje.nombreEmpleado,
                        nombreCliente = mensaje.nombreCliente,
                        strEstado = mensaje.strEstado,
                        imagen = getUrlPictureClient(mensaje.imagen),
                        mensajeEnviado = mensaje.mensajeEnviado                        
                    }).ToList();
                    return mensajes;
                }
                return mensajes;
            }
        }

        /// <summary>
        /// A stored image becomes a data URI such as "data:image/png;base64,AAEC..." that can go
        /// straight into an img src; a null image stays null.
        /// </summary>
        private String getUrlPictureClient(Binary clientPic)
        {
            if (clientPic != null)
            {
                String urlFotoCliente = "data:image/png;base64," + Convert.ToBase64String(clientPic.ToArray());
                return urlFotoCliente;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inserts a new case header in the "Pendiente" state, stamped with the server's local
        /// time, and returns its case id; any exception, including an image that is not valid
        /// Base64, yields 0.
        /// </summary>
        public int saveEncabezadoPQRS(int cdgym, String mensaje, String titulo, String imagen, String tipo, String identificacion, String identificacionEmp, int sucursal, String nombreEmpleado, int idTipocaso )
        {
            try
            {

                using (var objCn = new AbstractEntityDataContext(cdgym))
                {

                    var encabezado = new gim_pqrs();
                    encabezado.cdgimnasio = cdgym;
                    encabezado.sucursal = sucursal;
                    encabezado.mensaje = mensaje;
                    encabezado.titulo = titulo;
                    encabezado.strNombreCaso = tipo;
                    encabezado.strIdentificacionCliente = identificacion;
                    encabezado.IdentificacionEmpleado = identificacionEmp;
                    encabezado.nombreEmpleado = nombreEmpleado;
                    encabezado.fechaCreacion = DateTime.Now;
                    // The image is required Base64 text; an empty string decodes to an empty byte
                    // array.
                    encabezado.imagen = Convert.FromBase64String(imagen);
                    encabezado.strEstado = "Pendiente";
                    encabezado.IdTipoCaso = idTipocaso;

                    objCn.gim_pqrs.InsertOnSubmit(encabezado);
                    objCn.SubmitChanges();
                    // Read after SubmitChanges, so a value the database generated on insert is
                    // returned.
                    int idInsertado = encabezado.intIDCaso;
                    return idInsertado;
                }
            }
            catch (Exception)
            {

                return 0;
            }
        }

        /// <summary>
        /// Adds one message to a case's thread with the given status and send type. Returns true
        /// once it is submitted, or false on any exception.
        /// </summary>
        public bool saveMensajePQRS(int cdgym, String mensaje, String imagen, String identificacion, int sucursal, int idcaso, String identificacionEmp, String estado, String nombreEmpleado, String tipoEnvio, string nombreCliente)
        {
            try
            {

                using (var objCn = new AbstractEntityDataContext(cdgym))
                {
                    var mensajePqrs = new gim_pqrs_mensaje();
                    mensajePqrs.cdgimnasio = cdgym;
                    mensajePqrs.sucursal = sucursal;
                    mensajePqrs.intIDCaso = idcaso;
                    mensajePqrs.txtMensaje = mensaje;
                    mensajePqrs.fechaCreacion = DateTime.Now;                    
                    mensajePqrs.IdentificacionCliente = identificacion;
                    mensajePqrs.IdentificacionEmpleado = identificacionEmp;
                    mensajePqrs.nombreEmpleado = nombreEmpleado;
                    mensajePqrs.nombreCliente = nombreCliente;
                    mensajePqrs.strEstado = estado;
                    mensajePqrs.mensajeEnviado = tipoEnvio;
                    // Only an exact empty string skips the image; any other value must be valid
                    // Base64, or the insert is abandoned and false returned.
                    if (imagen != "")
                    {
                        mensajePqrs.imagen = Convert.FromBase64String(imagen);
                    }
                    objCn.gim_pqrs_mensaje.InsertOnSubmit(mensajePqrs);
                    objCn.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Counts pending cases per (case name, type id) pair for one branch. If the same type id
        /// appears under two names, for example, it becomes two entries. Returns null on an
        /// exception, not an empty list.
        /// </summary>
        public List<ePQRSCantidad> getCantidadCasos(int cdgym, int sucursal)
        {
            try
            {

                using (var objCn = new AbstractEntityDataContext(cdgym))
                {
                    var cantCasos = objCn.gim_pqrs
                        .Where(e => e.cdgimnasio == cdgym
                            && e.sucursal == sucursal
                            && e.strEstado == "Pendiente")
                        .GroupBy(e => new { e.strNombreCaso,e.IdTipoCaso })
                        .Select(g => new ePQRSCantidad
                        {
                            nombreCaso = g.Key.strNombreCaso,
                            cantidad = g.Count(),
                            idTipoCaso = g.Key.IdTipoCaso

                        })
                        .ToList();

                    return cantCasos;
                    
                }
            }
            catch (Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// Sets the status and assigned employee on the header matching case, gym and client id.
        /// When nothing matches, FirstOrDefault gives null, the property assignment throws, and the
        /// method returns false.
        /// </summary>
        public bool ActualizarEncabezado(int idcaso, int cdgym, String identificacionCliente, String estado, String nombreEmpleado, String identifiEmp)
        {
            try
            {
                // The context comes from the constructor's gym code, while the row filter uses the
                // cdgym argument.
                using (var objCn = instanciaOBJCn())
                {
                    var encabezado = new gim_pqrs();
                    encabezado = objCn.gim_pqrs.FirstOrDefault(p => p.intIDCaso == idcaso && p.cdgimnasio == cdgym && p.strIdentificacionCliente == identificacionCliente);
                    encabezado.strEstado = estado;
                    encabezado.IdentificacionEmpleado = identifiEmp;
                    encabezado.nombreEmpleado = nombreEmpleado;
                    // Only the three changed columns are written; LINQ to SQL tracks the loaded
                    // entity, so no attach is needed.
                    objCn.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {

                return false;
            }

        }


    }
}
