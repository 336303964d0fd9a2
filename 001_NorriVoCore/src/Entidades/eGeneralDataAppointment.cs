/*
 * Option lists of eGenericEntity, one per field of the same name in ePatient: id type, gender,
 * profession, neighborhood, stratum, reference, conveyance, prepaid health and eps.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eGeneralDataAppointment
    {
       public List<eGenericEntity> typeID {get; set;} 
       public List<eGenericEntity> gender {get; set;} 
       public List<eGenericEntity> profession {get; set;} 
       public List<eGenericEntity> neighborhood {get; set;} 
       public List<eGenericEntity> stratum {get; set;}                   
       public List<eGenericEntity> reference {get; set;}
       public List<eGenericEntity> conveyance {get; set;}                    
       public List<eGenericEntity> prepaidHealth {get; set;}                   
       public List<eGenericEntity> eps { get; set; }             
    }
}
