using System.IO;
using System.Text;
using System.Xml.Serialization;

public class XML
{
    public static T Load<T>(string fileName)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StreamReader reader = new StreamReader(fileName))
        {
            return (T)serializer.Deserialize(reader);
        }
    }

    public static void Save(string fileName, object obj, Encoding encoding)
    {
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        using (StreamWriter writer = new StreamWriter(fileName, false, encoding))
        {
            serializer.Serialize(writer, obj);
        }
    }
}
