using System;
using System.Runtime.Serialization;

namespace PelteMex.Application.WorkFlow
{
    /// <summary>
    /// Binder for reading the binary state files of a backup set: only the work flow items, the
    /// rows of the PelteMex data layers and the plain values they hold are read back. Any other
    /// type in a file is refused, so a replaced file cannot make the formatter build it.
    /// </summary>
    internal sealed class BackupFileBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName, false);
            if (type == null || !IsStateType(type))
                throw new SerializationException("The type " + typeName + " is not part of a backup file.");
            return type;
        }

        private static bool IsStateType(Type type)
        {
            if (type.IsArray)
                return IsStateType(type.GetElementType());
            return type.Assembly.GetName().Name.StartsWith("PelteMex.") || type.IsPrimitive || type.IsEnum
                || type == typeof(string) || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(decimal) || type == typeof(Uri);
        }
    }
}
