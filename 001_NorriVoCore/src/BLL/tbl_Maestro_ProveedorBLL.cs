/*
 * Manages supplier records for a company. Reads return the full tbl_Maestro_Proveedor rows, a
 * single row by key, or eGenericaMaestros items that show the business name with state 1 for
 * selection lists. guardar inserts the caller's entity as built. actualizar loads the stored row
 * with the same key and copies the editable fields from the passed entity before committing. Each
 * method opens and disposes its own AbstractEntityDataContext, so no state is shared between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class tbl_Maestro_ProveedorBLL
    {
        public List<tbl_Maestro_Proveedor> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<tbl_Maestro_Proveedor>();
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                lstReturn = conn.tbl_Maestro_Proveedor.ToList();
            }
            return lstReturn;
        }

        public tbl_Maestro_Proveedor obtenerById(int idEmpresa, int id)
        {
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                // FirstOrDefault returns null when no supplier has that key. The entity is handed
                // back after its context has been disposed.
                var lstReturn = conn.tbl_Maestro_Proveedor.Where(x=>x.intPkIdProveedor == id).FirstOrDefault();
                return lstReturn;
            }
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            using (var conn = new AbstractEntityDataContext())
            {
                var lstReturn = (from a in conn.tbl_Maestro_Proveedor
                                 select new eGenericaMaestros
                                 {
                                     intId = a.intPkIdProveedor,
                                     strDescripcion = a.strRazonSocial,
                                     bitEstado = 1
                                 }).ToList();
                return lstReturn;
            }
        }

        public void guardar(int idEmpresa, tbl_Maestro_Proveedor dataNew)
        {
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                conn.tbl_Maestro_Proveedor.InsertOnSubmit(dataNew);
                conn.SubmitChanges();
            }
        }

        public void actualizar(int idEmpresa, tbl_Maestro_Proveedor dataNew)
        {
            var data = new tbl_Maestro_Proveedor();

            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                // The key comes from dataNew itself, so the caller must pass an entity whose
                // intPkIdProveedor matches an existing row.
                data = conn.tbl_Maestro_Proveedor.Where(x => x.intPkIdProveedor == dataNew.intPkIdProveedor).FirstOrDefault();

                // Identity, tax classification, location and contact fields are copied one by one.
                // The key and any field not listed here keep their stored values.
                data.intFkIdProcedencia = dataNew.intFkIdProcedencia;
                data.intFkIdTipoId = dataNew.intFkIdTipoId;
                data.strDocumento = dataNew.strDocumento;
                data.strDigitoVerificacion = dataNew.strDigitoVerificacion;
                data.strRazonSocial = dataNew.strRazonSocial;
                data.strNombreComercial = dataNew.strNombreComercial;
                data.strRegistroMercantil = dataNew.strRegistroMercantil;
                data.intFkIdRegimenFiscal = dataNew.intFkIdRegimenFiscal;
                data.intFkIdResponsabilidadTributaria = dataNew.intFkIdResponsabilidadTributaria;
                data.intFkIdTipoContribuyente = dataNew.intFkIdTipoContribuyente;
                data.intFkIdRegimenTributario = dataNew.intFkIdRegimenTributario;
                data.intFkIdPais = dataNew.intFkIdPais;
                data.intFkIdCiudad = dataNew.intFkIdCiudad;
                data.strDireccion = dataNew.strDireccion;
                data.strEmail = dataNew.strEmail;
                data.strTelefono = dataNew.strTelefono;


                conn.SubmitChanges();
            }
        }
    }

}
