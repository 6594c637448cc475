using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Sedge.Core.FileSystemWrap
{
  /// <summary>
  /// Serializes a xml file
  /// </summary>
  internal class XmlFileSerializer : IXmlFileSerializer
  {
    /// <summary>
    /// Loads the specified path.
    /// </summary>
    /// <param name="path">The path.</param>
    /// <param name="type">The type.</param>
    /// <returns>An object</returns>
    public object Load(string path, Type type)
    {
      object obj;

      // A missing file, an unreadable file or content not matching the type all yield null instead
      // of an exception, so callers cannot tell these apart.
      try
      {
        using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read))
        {
          var serializer = new XmlSerializer(type);
          obj = serializer.Deserialize(stream);
        }
      }
      catch
      {
        return null;
      }

      return obj;
    }

    /// <summary>
    /// Saves the specified path.
    /// </summary>
    /// <typeparam name="T">The type of the t.</typeparam>
    /// <param name="path">The path.</param>
    /// <param name="obj">The obj.</param>
    /// <returns><c>true</c> if XML fie has been sucessfuly saved; otherwise <c>false</c></returns>
    public bool Save<T>(string path, T obj)
    {
      bool result = true;
      try
      {
        // FileMode.Create truncates an existing file; if serialization fails midway the file is
        // left partial and false is returned.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
          XmlSerializer serializer = new XmlSerializer(typeof(T));
          // Written as UTF-16 (Encoding.Unicode), indented.
          using (var textWriter = new XmlTextWriter(stream, Encoding.Unicode))
          {
            textWriter.Formatting = Formatting.Indented;
            serializer.Serialize(textWriter, obj);
          }
        }
      }
      catch
      {
        result = false;
      }

      return result;
    }
  }
}
