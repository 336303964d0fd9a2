/*
 * Reads, adds and duplicate-checks a gym's commercial-module videos in tblVideoModuloComercial.
 * Each method opens and disposes its own data context, built with no gym argument, so the methods
 * share no state and need no call order; the read path turns its query into a DataTable through
 * FuncionesGenerales.LINQToDataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.Linq;

namespace NorriVo.Core.BLL
{
    public class VideoModuloComercialBll
    {
        public VideoModuloComercialBll() { }

        public DataTable consultarVideoModuloComercial(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                var r = from A in objCn.tblVideoModuloComercial
                        where A.cdgimnasio == cdgimnasio
                        select A;

                DataTable dt = new DataTable();
                FuncionesGenerales objFG = new FuncionesGenerales();
                dt = objFG.LINQToDataTable(r);
                dt.TableName = "Videos Modulo Comercial";
                return dt;
            }
        }

        /// <summary>
        /// Returns true whenever it returns; a failed insert surfaces as an exception from
        /// SubmitChanges, never as false.
        /// </summary>
        public bool insertar(tblVideoModuloComercial video)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                objCn.tblVideoModuloComercial.InsertOnSubmit(video);
                objCn.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Método que permite validar si un video ya se encuentra registrado.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="descripcion"></param>
        /// <returns>bool</returns>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                // The descripcion argument is compared with strUrlVideo, case-insensitively and
                // only within this gym: with "Promo.mp4" stored, "promo.MP4" counts as registered
                // but "Promo" does not.
                List<tblVideoModuloComercial> lista = objCn.tblVideoModuloComercial.
                    Where(AUX => AUX.cdgimnasio == cdgimnasio && AUX.strUrlVideo.ToLower() == descripcion.ToLower()).ToList();

                if (lista.Count() == 0)
                    return false;
                return true;
            }
        }
    }
}
