using UnityEngine;
using Xunit;

public class SmokeTests : EngineTest
{
    [Fact]
    public void Splash()
    {
        Go_To_Home g = null;
        Engine.RegisterScene("PreScene", () => { g = Add<Go_To_Home>(); });
        Engine.Start("PreScene");
        Frames(400);
        Assert.Equal("Home", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
