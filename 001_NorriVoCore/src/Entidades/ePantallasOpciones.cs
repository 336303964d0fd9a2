/*
 * Groups two lists of DAL rows, tbl_Pantallas_APP_Activas and tbl_Opciones_APP_Activas, each null
 * until assigned.
 */
using System.Collections.Generic;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class ePantallasOpciones
    {
        public List<tbl_Pantallas_APP_Activas> pantallas{ get; set; }
        public List<tbl_Opciones_APP_Activas> opciones { get; set;}
    }
}
