/*
 * Drives the death flow of the game scenes through Play and checks what the run leaves behind: the
 * saved PlayerPrefs keys, the death screen's texts, the return to the menu and the death sound.
 * EndGame forces a run to end by setting score and health after the scene's first frame, then runs
 * two more frames so the switch to the death scene has happened before any assert. PlayerPrefs
 * values are seeded first in each test, because Play.Load does not reset them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeathTests
{
    /// <summary>Plays the scene until the player has no health left, with that score.</summary>
    static void EndGame(string scene, int score)
    {
        // The overrides come after one frame, and the asserts come only after two further frames,
        // so the game has time to react to zero health and change scenes.
        Play.Load(scene);
        Play.Run(1);
        Play.Get<PlayerController>("Player").score = score;
        Play.Get<GameHandler>("Healthbar").health = 0;
        Play.Run(2);
    }

    /// <summary>
    /// Reads the named UI Text in whichever scene is loaded, which after EndGame is the death
    /// screen.
    /// </summary>
    static string Text(string name) => Play.Get<Text>(name).text;

    [Fact]
    public void GameOverSavesTheScoreAndTheDeathScreenShowsIt()
    {
        // A stored best of 0 makes the score of 1 a new best, so Score and HighestScore both end
        // at 1.
        PlayerPrefs.SetInt("HighestScore", 0);
        EndGame("Game", 1);
        Assert.Equal("Death", Engine.scene);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("HighestScore")));
        Assert.Equal("Score: 1", Text("Score"));
        Assert.Equal("Highest Score: 1", Text("Highest Score"));
    }

    [Fact]
    public void ALowerScoreKeepsTheBest()
    {
        // The stored best of 5 is above the run's 2, so Score takes 2 while HighestScore stays 5.
        PlayerPrefs.SetInt("HighestScore", 5);
        EndGame("Game", 2);
        Assert.Equal((2, 5), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("HighestScore")));
        Assert.Equal("Highest Score: 5", Text("Highest Score"));
    }

    [Fact]
    public void TheEasyGameHasItsOwnKeysAndDeathScreen()
    {
        // "Game 1" writes keys ending in 1. HighestScore is seeded at 7 to show it is left
        // untouched, while HighestScore1 at 0 lets 3 become the new best.
        PlayerPrefs.SetInt("HighestScore", 7);
        PlayerPrefs.SetInt("HighestScore1", 0);
        EndGame("Game 1", 3);
        Assert.Equal("Death 1", Engine.scene);
        Assert.Equal((3, 3, 7), (PlayerPrefs.GetInt("Score1"), PlayerPrefs.GetInt("HighestScore1"), PlayerPrefs.GetInt("HighestScore")));
        Assert.Equal("Score: 3", Text("Score"));
        Assert.Equal("Highest Score: 3", Text("Highest Score"));
    }

    [Fact]
    public void TheDeathScreenGoesBackToMenuAfter300FramesOrAtOnceOnCancel()
    {
        Play.Load("Death");
        // After exactly 300 frames the death screen is still showing. The 301st frame switches to
        // Menu.
        Play.Run(300);
        Assert.Equal("Death", Engine.scene);
        Play.Run(1);
        Assert.Equal("Menu", Engine.scene);

        Play.Load("Death 1");
        // Cancel is held after only 10 frames, well before the timeout, so the switch comes from
        // the button.
        Play.Run(10);
        Input.Hold("Cancel", 1);
        Play.Run(1);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void DeathSoundPlaysOnceTheStartingEnemiesAreAllGone()
    {
        Play.Load("Game");
        Play.Run(1);
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        // Killing the first enemy alone must not play the sound. It appears only after the second
        // one is killed.
        enemies[0].GetComponent<Health>().health = 0;
        Play.Run(2);
        Assert.DoesNotContain("all enemies dead", AudioSource.played);
        enemies[1].GetComponent<Health>().health = 0;
        Play.Run(2);
        Assert.Contains("all enemies dead", AudioSource.played);
    }
}
