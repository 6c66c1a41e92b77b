using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace CMachine_part
{
    /// <summary>
    /// Writes and reads the fields one class declares (not [NonSerialized]) for the ISerializable
    /// entities and blocks of the scene, whose base only keeps its own data. Each class handles
    /// its own declared fields, keyed "Class.field".
    /// </summary>
    internal static class SerialFields
    {
        static FieldInfo[] Fields(Type declaring)
        {
            return Array.FindAll(declaring.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                f => !f.IsNotSerialized);
        }

        internal static void Save(object o, Type declaring, SerializationInfo info)
        {
            foreach (FieldInfo f in Fields(declaring))
            {
                info.AddValue(declaring.Name + "." + f.Name, f.GetValue(o), f.FieldType);
            }
        }

        internal static void Load(object o, Type declaring, SerializationInfo info)
        {
            foreach (FieldInfo f in Fields(declaring))
            {
                f.SetValue(o, info.GetValue(declaring.Name + "." + f.Name, f.FieldType));
            }
        }
    }
}
