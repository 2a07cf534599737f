// Stand-in for FullSerializer's fsSerializer: objects to and from fsData, as FullSerializer picks
// members (public fields, [SerializeField] private ones, public auto-properties; not [NonSerialized]);
// Newtonsoft.Json does the work. Enums are written by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;

namespace FullSerializer
{
    public class fsSerializer
    {
        private readonly JsonSerializer json = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new MemberResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new StringEnumConverter() }
        });

        public fsResult TrySerialize(Type storageType, object instance, out fsData data)
        {
            try
            {
                JTokenWriter writer = new JTokenWriter();
                // This stub writes no type information, unlike FullSerializer, which adds a
                // "$type" entry when the instance's runtime type differs from storageType; a
                // derived object read back here therefore comes back as storageType.
                json.Serialize(writer, instance, storageType);
                data = new fsData(writer.Token ?? JValue.CreateNull());
                return fsResult.Success;
            }
            catch (Exception e)
            {
                data = null;
                return fsResult.Fail(e.Message);
            }
        }

        // Fills result when it already holds an object or collection, else makes a new instance.
        public fsResult TryDeserialize(fsData data, Type storageType, ref object result)
        {
            try
            {
                if (result != null && data.Token is JContainer)
                {
                    using (JsonReader reader = data.Token.CreateReader())
                    {
                        json.Populate(reader, result);
                    }
                }
                else
                {
                    result = data.Token.ToObject(storageType, json);
                }
                return fsResult.Success;
            }
            catch (Exception e)
            {
                return fsResult.Fail(e.Message);
            }
        }

        private class MemberResolver : DefaultContractResolver
        {
            /// <summary>
            /// FullSerializer's fsProperty and fsIgnore attributes are not checked here, so they
            /// neither add a private member nor drop a public one, unlike in FullSerializer.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type type = objectType; type != null && type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(flags))
                    {
                        if (!field.IsDefined(typeof(NonSerializedAttribute), false) && !field.Name.EndsWith("k__BackingField") && (field.IsPublic || field.IsDefined(typeof(SerializeField), true)))
                        {
                            members.Add(field);
                        }
                    }
                    foreach (PropertyInfo property in type.GetProperties(flags))
                    {
                        if (property.GetGetMethod() != null && property.CanWrite && property.GetIndexParameters().Length == 0 && type.GetField("<" + property.Name + ">k__BackingField", flags) != null)
                        {
                            members.Add(property);
                        }
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Readable = true;
                property.Writable = true;
                return property;
            }
        }
    }
}
