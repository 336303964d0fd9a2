using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Turns an entity (or a list of them) into its JSON text, for the before/after records of the
    /// movement log. Associations of LINQ to SQL entities are left out, so that writing the JSON
    /// neither loads related rows nor loops back through them.
    /// </summary>
    public class ConvertEntityToJSON<T>
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ContractResolver = new NoAssociationsContractResolver()
        };

        public string GetJSONFromEntity(T entity)
        {
            return JsonConvert.SerializeObject(entity, settings);
        }

        public string GetJSONFromListEntity(IEnumerable<T> entities)
        {
            return JsonConvert.SerializeObject(entities, settings);
        }

        private class NoAssociationsContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (member.GetCustomAttribute<AssociationAttribute>() != null)
                    property.Ignored = true;
                return property;
            }
        }
    }
}
