using System.Text;

namespace SharedComponents.Data.Helpers;
public static class StringHelper
{
    /// <summary>
    /// A null value gives an empty stream. The stream holds UTF-8 bytes and is read from position
    /// 0.
    /// </summary>
    public static MemoryStream GenerateMemoryStreamFromString(string? value)
    {
        // Convert string to byte[]
        byte[] byteArray = Encoding.UTF8.GetBytes(value ?? "");

        // Wrap byte[] in a Stream
        return new MemoryStream(byteArray);
    }
}
