/*
 * Lists a gym's commercial-module pictures and adds new ones, opening a fresh default data context
 * on each call, and checks whether the gym already has a picture with a given image URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Transactions;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ImagenModuloComercialBll
    {
        public DataTable consultarImagenModuloComercial(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                // Ordered by descending key, so the row with the highest
                // intPKImagenModuloComercial comes first.
                var Datos = objCn.tblImagenModuloComercial.Where(A=> A.cdgimnasio == cdgimnasio).OrderByDescending(A=> A.intPKImagenModuloComercial);
                DataTable DT_Datos = new DataTable();
                FuncionesGenerales obj_Fun = new FuncionesGenerales();
                DT_Datos = obj_Fun.LINQToDataTable(Datos);
                DT_Datos.TableName = "Imagenes Modulo Comercial";
                return DT_Datos;
            }
        }

        public bool insertar(tblImagenModuloComercial imagen)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                objCn.tblImagenModuloComercial.InsertOnSubmit(imagen);
                // Returns true once the insert is submitted; a failed submit throws rather than
                // returning false.
                objCn.SubmitChanges();
                return true;
            }
        }

        public Boolean validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext objCN = new AbstractEntityDataContext())
            {
                // Whatever its parameter name, the text is compared case-insensitively with
                // strUrlImagen; true means the gym already has that URL.
                List<tblImagenModuloComercial> ls = objCN.tblImagenModuloComercial.Where(AUX => AUX.cdgimnasio == cdgimnasio && AUX.strUrlImagen.ToLower() == descripcion.ToLower()).ToList();


                if (ls.Count() == 0)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
