/*
 * Covers the opening scenes. The splash screen ignores taps until its button appears after about
 * six seconds, and a tap then swaps in the loading screen. The loading bar's width then grows with
 * the game scene load until that scene opens with its Player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace MustDash.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void Splash_shows_the_tap_button_after_six_seconds_and_a_tap_loads_the_loading_screen()
        {
            host.Start();
            Run("click TapButton");
            Assert.NotNull(GameObject.Find("SplashScreen"));
            // At 5.8 seconds the button is still hidden; another 0.3 seconds takes it past six.
            Run("wait 5.8");
            Assert.False(GameObject.Find("SplashScreen").GetComponent<SplashScreen_DL>().TapButton.activeSelf);

            Run("wait 0.3", "click TapButton");

            Assert.Null(GameObject.Find("SplashScreen"));
            Assert.NotNull(GameObject.Find("LoadingBar"));
        }

        [Fact]
        public void Loading_bar_follows_the_load_of_the_game_scene_which_then_opens()
        {
            SceneManager.LoadScene(1);
            Run("wait 0.55");
            var widths = new List<float>();
            // Sampling stops when Bar disappears or after 30 samples. The widths must include a
            // partial value and never shrink.
            while (GameObject.Find("Bar") is GameObject bar && widths.Count < 30)
            {
                widths.Add(bar.transform.localScale.x);
                Run("wait 0.02");
            }

            Assert.Contains(widths, w => w > 0.3f && w < 0.9f);
            Assert.Equal(widths.OrderBy(w => w), widths);
            Assert.NotNull(GameObject.Find("Player"));
        }
    }
}
