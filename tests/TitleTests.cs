using UnityEngine.SceneManagement;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void EnterOnTheTitleScreenOpensTheTitleMenu()
    {
        Press("return");
        Assert.Equal("TitleMenu", SceneManager.GetActiveScene().name);
    }
}
