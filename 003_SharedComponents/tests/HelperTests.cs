/*
 * Checks the static helpers: the Bootstrap modal class of each ModalSize, the length and alphabet
 * of random ids, and the UTF-8 content of string-backed memory streams.
 */
using SharedComponents.Data.Enums;
using SharedComponents.Data.Helpers;

namespace SharedComponents.Tests;

public class HelperTests
{
    [Fact]
    public void ToCssClass_GivesTheBootstrapClassOfEachSize()
    {
        // Expected classes follow the enum's declaration order; the first size maps to an empty
        // string, meaning no size class.
        Assert.Equal(
            ["", "modal-sm", "modal-lg", "modal-xl", "modal-fullscreen", "modal-fullscreen-sm-down", "modal-fullscreen-md-down", "modal-fullscreen-lg-down", "modal-fullscreen-xl-down", "modal-fullscreen-xxl-down"],
            Enum.GetValues<ModalSize>().Select(size => size.ToCssClass()));
    }

    [Fact]
    public void GetRandomId_GivesUppercaseLettersOfTheLengthAskedFor()
    {
        var id = RandomIdGenerator.GetRandomId();

        Assert.Equal(50, id.Length);
        Assert.All(id, letter => Assert.InRange(letter, 'A', 'Z'));
        Assert.Equal(8, RandomIdGenerator.GetRandomId(8).Length);
    }

    [Fact]
    public void GenerateMemoryStreamFromString_HoldsTheTextAsUtf8()
    {
        // Czech diacritics make any wrong encoding show up as changed characters; a null string
        // must give an empty stream.
        using var reader = new StreamReader(StringHelper.GenerateMemoryStreamFromString("Žluťoučký kůň"));

        Assert.Equal("Žluťoučký kůň", reader.ReadToEnd());
        Assert.Equal(0, StringHelper.GenerateMemoryStreamFromString(null).Length);
    }
}
