    /*
     * Serializes any object graph with BinaryFormatter into the bytes field. With a null argument
     * the constructor leaves bytes null.
     */
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

public class DataBinaryFormatter
{
    public byte[] bytes;
    public DataBinaryFormatter(object info)
    {
        if (info != null) GetBuffer(info);
    }
    public void GetBuffer(object info)
    {
        BinaryFormatter bf = new BinaryFormatter();

        MemoryStream Stream = new MemoryStream();

        bf.Serialize(Stream, info);

        bytes = Stream.ToArray();
    }
    
    
}
