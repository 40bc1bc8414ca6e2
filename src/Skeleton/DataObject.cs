using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Serialization;

namespace Skeleton
{
    /// <summary>
    /// Members marked with this attribute are left out when a data object is serialised.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class JsonIgnoreSerializationAttribute : Attribute
    {
    }

    /// <summary>
    /// Base of the objects that go to disk and to the server as BSON.
    /// </summary>
    public partial class DataObject
    {
        private class IgnoreResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo _member, MemberSerialization _memberSerialization)
            {
                JsonProperty property = base.CreateProperty(_member, _memberSerialization);
                property.Ignored |= _member.GetCustomAttribute<JsonIgnoreSerializationAttribute>() != null;
                return property;
            }
        }

        private static readonly JsonSerializer m_serializer = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new IgnoreResolver() });

        public byte[] ToBSON()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BsonDataWriter writer = new BsonDataWriter(stream))
            {
                m_serializer.Serialize(writer, this);
                writer.Flush();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads a BSON document; null when the bytes cannot be read as one.
        /// </summary>
        public static T FromBSON<T>(byte[] _bytes) where T : DataObject
        {
            try
            {
                using (BsonDataReader reader = new BsonDataReader(new MemoryStream(_bytes)))
                {
                    return m_serializer.Deserialize<T>(reader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void SaveToDisk(byte[] _bytes, string _fileName)
        {
            Directory.CreateDirectory(Main.GetPersistentDataPath());
            File.WriteAllBytes(Path.Combine(Main.GetPersistentDataPath(), _fileName), _bytes);
        }

        /// <summary>
        /// Null when the file is missing or unreadable.
        /// </summary>
        public static T LoadFromDisk<T>(string _fileName) where T : DataObject
        {
            string path = Path.Combine(Main.GetPersistentDataPath(), _fileName);
            return File.Exists(path) ? FromBSON<T>(File.ReadAllBytes(path)) : null;
        }
    }

    public class DeviceId : DataObject
    {
        public string id;

        public void Generate()
        {
            id = Guid.NewGuid().ToString("N");
        }
    }
}
