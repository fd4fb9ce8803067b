/*
 * Builds identifiers from the uppercase letters A to Z, 50 letters by default, using one shared
 * Random.
 */
namespace SharedComponents.Data.Helpers;
public static class RandomIdGenerator
{
    private static readonly Random random = new Random();
    
    /// <summary>
    /// A length of 0 gives an empty string, and a negative length throws.
    /// </summary>
    public static string GetRandomId(int length = 50)
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        return new string(Enumerable.Repeat(chars, length)
            .Select(s => s[random.Next(s.Length)]).ToArray());
    }
}
