/*
 * Calls the menu buttons' click handlers straight from Scenes.clicks: Normal loads "Game", Easy
 * loads "Game 1", and Exit sets Application.quitRequested. Calling HoverSound records a single
 * "hover" clip.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsLoadTheGamesHoverPlaysAndExitQuits()
    {
        Play.Load("Menu");
        Play.Run(1);
        Scenes.clicks[GameObject.Find("Normal")]();
        Play.Run(1);
        Assert.Equal("Game", Engine.scene);

        Play.Load("Menu");
        Scenes.clicks[GameObject.Find("Easy")]();
        Play.Run(1);
        Assert.Equal("Game 1", Engine.scene);

        Play.Load("Menu");
        Play.Get<ButtonSound>("Exit").HoverSound();
        Assert.Equal(new[] { "hover" }, AudioSource.played);
        Scenes.clicks[GameObject.Find("Exit")]();
        Assert.True(Application.quitRequested);
    }
}
