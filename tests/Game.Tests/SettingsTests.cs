using Xunit;

public class SettingsTests
{
    [Fact]
    public void Placeholder() { Assert.True(true); }
}
