using UnityEngine;
using Xunit;

namespace MustDash.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void Splash_shows_the_tap_button_after_six_seconds_and_a_tap_loads_the_loading_screen()
        {
            host.Start();
            Run("wait 5.8");
            Assert.False(GameObject.Find("SplashScreen").GetComponent<SplashScreen_DL>().TapButton.activeSelf);
            Run("click TapButton");
            Assert.NotNull(GameObject.Find("SplashScreen"));

            Run("wait 0.3", "click TapButton");

            Assert.Null(GameObject.Find("SplashScreen"));
            Assert.NotNull(GameObject.Find("LoadingBar"));
        }
    }
}
