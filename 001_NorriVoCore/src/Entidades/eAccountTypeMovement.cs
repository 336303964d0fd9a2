/*
 * Account-type row held in public fields rather than properties; the modified date is nullable,
 * unlike the creation date.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eAccountTypeMovement
    {
        public int id;
        public string account_type_description;
        public int cdgimnasio;                    
        public DateTime creation_date;
        public string creation_user;
        public DateTime? modified_date;
        public string modified_user;
    }
}
