/*
 * Writes objects to disk with BinaryFormatter and reads them back. Every failure is logged through
 * Unity's Debug and returned as false or null, so nothing is thrown to the caller. On loading,
 * each type named in the stream goes through SaveTypeBinder. The binder accepts only types from
 * this assembly, primitives, enums, a few common value types, arrays of these, and
 * System.Collections.Generic or Nullable generics whose arguments pass the same check. Any other
 * type throws inside Deserialize, and LoadFile turns that into a logged error and null.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;

/// <summary>
/// Utility functions for saving and loading objects to/from disk.
/// </summary>
[System.Serializable]
public class SaveLoad {
    /// <summary>
    /// Used as the middle part of file names, so SettingsManager ends up writing
    /// "SavedSettings.csharp.tallowmere".
    /// </summary>
    public static string FileExtension => "csharp";

    /// <summary>
    /// Returns true only when the file existed and was deleted; a missing file returns false
    /// without logging.
    /// </summary>
    public static bool DeleteFile(string filename)
    {
        if (File.Exists(filename))
        {
            try
            {
                File.Delete(filename);
                return true;
            }
            catch (Exception e)
            {
                Debug.LogWarning("Save.DeleteFile(): Failed to delete file " + filename + " (Reason: " + e + ")");
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public static bool SaveFile(string filename, object obj)
    {
        try
        {
            Stream file = File.Open(filename, FileMode.Create); // overwrite existing
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(file, obj);
            file.Close();
            return true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("SaveLoad.SaveFile(): Failed to serialize object to a file " + filename + " (Reason: " + e.ToString() + ")");
            return false;
        }
    }

    /// <summary>
    /// Returns null both when the file does not exist and when deserialization fails, so callers
    /// cannot tell the two cases apart from the result.
    /// </summary>
    public static object LoadFile(string filename, SavedFileType fileType)
    {
        Debug.Log("SaveLoad is attempting to load file " + filename);
        try
        {
            object obj = null;
            if (File.Exists(filename))
            {
                Stream file = File.Open(filename, FileMode.Open, FileAccess.Read);
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new SaveTypeBinder();
                // The finally closes the stream even when the binder rejects a type, before the
                // outer catch logs the error.
                try { obj = (object)bf.Deserialize(file); } finally { file.Close(); }
            }
            return obj;
        }
        catch (Exception e)
        {
            Debug.LogError("SaveLoad.LoadFile(): Failed to deserialize a file " + filename + " (Reason: " + e.ToString() + ")");
            return null;
        }
    }

    // Only lets save files produce the game's own types, simple values and generic collections of them.
    private sealed class SaveTypeBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Builds an assembly-qualified name for Type.GetType; a name that cannot be resolved
            // gives null and is rejected just like a disallowed type.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("Type not allowed in save file: " + typeName);
            }
            return type;
        }

        /// <summary>
        /// Checks recursively. List&lt;int[]&gt; passes: the namespace check accepts List, its
        /// argument int[] unwraps to int, and int is primitive. Dictionary&lt;string, Uri&gt; fails
        /// because Uri matches no rule.
        /// </summary>
        private static bool IsAllowed(Type type)
        {
            if (type.IsArray)
            {
                return IsAllowed(type.GetElementType());
            }
            if (type.Assembly == typeof(SaveLoad).Assembly)
            {
                return true;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan))
            {
                return true;
            }
            // Namespace is that of the generic type itself, so any generic declared in
            // System.Collections.Generic qualifies as long as every type argument passes.
            if (type.IsGenericType && (type.Namespace == "System.Collections.Generic" || type.GetGenericTypeDefinition() == typeof(Nullable<>)))
            {
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsAllowed(argument))
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
    }
}
