using Xunit;

public class GameManagerTests : HostTest
{
    [Fact]
    public void SettingsAreReadAtStart()
    {
        Assert.Equal("http://127.0.0.1:18080/", game.stt.api);
    }
}
