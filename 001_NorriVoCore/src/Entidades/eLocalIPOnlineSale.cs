/*
 * Holds one local IP entry for a gym with a name, creation data, optional modification data and a
 * del flag.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eLocalIPOnlineSale
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public string localIP { get; set; }
        public string name { get; set; }
        public DateTime creationDate { get; set; }
        public string userCreation { get; set; }
        public DateTime? modifyDate { get; set; }
        public string userModify { get; set; }
        public bool del { get; set; }
    }
}
