using EncryptDecrypt;
using Microsoft.AspNetCore.Mvc.Testing;

namespace LogManagement.Tests;

public class CommonTests : ApiTest
{
    public CommonTests(WebApplicationFactory<Program> factory) : base(factory) { }

    [Fact]
    public async Task Common_answers_its_values()
    {
        Assert.Equal(new[] { "value1", "value2" }, await Get<string[]>("api/Common"));
    }

    [Fact]
    public void Encrypt_is_repeatable_and_Decript_reverses_it()
    {
        // The "ä" checks that non-ASCII text survives the round trip.
        var cipher = Helper.Encrypt("pässword 1");

        Assert.NotEqual("pässword 1", cipher);
        // Equal ciphers for equal input show that Encrypt adds nothing random.
        Assert.Equal(cipher, Helper.Encrypt("pässword 1"));
        Assert.Equal("pässword 1", Helper.Decript(cipher));
    }
}
