/*
 * Checks that assets load under the expected keys with one animation per type, that a spell moves
 * and turns, that the menu frame follows the view only in its normal update, and that a button
 * clicks only for a press over it. The frame and button tests open real windows and close them at
 * the end, and the spell and button tests reach private members by reflection.
 */
using System;
using System.Reflection;
using MMP1;
using SFML.Graphics;
using SFML.System;
using SFML.Window;
using Xunit;

// Each window or GL context belongs to one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AssetManagerTests
{
    [Fact]
    public void LoadsEveryAssetUnderItsKeyAndOneAnimationPerType()
    {
        Assert.Equal(new[] { "nosu", "spell1", "menu", "buttons", "gui_base" }, AssetManager.Textures.Keys);
        Assert.Equal(new[] { "m5x7" }, AssetManager.Fonts.Keys);
        Assert.Equal(new[] { "click", "hit" }, AssetManager.Sounds.Keys);
        Assert.Equal(new[] { "main_theme" }, AssetManager.Musics.Keys);
        // One cell list per AnimationType value keeps Game's cast of the enum to a list index in
        // range.
        Assert.Equal(Enum.GetValues<AnimationType>().Length, AssetManager.frames.Count);
        Assert.Equal(new IntRect(16, 176, 16, 16), AssetManager.frames[(int)AnimationType.RunLeft][0]);
        Assert.Equal(2, AssetManager.frames[(int)AnimationType.SpellRight].Count);
    }
}

public class SpellTests
{
    [Fact]
    public void FliesAlongItsDirectionAndTurnsWithNewOrientation()
    {
        Spell spell = new Spell { position = new Vector2f(100, 100), direction = new Vector2f(1, 0) };
        spell.Initialize();
        spell.Update(0.5f);
        // The 70x70 placeholder moved 50 px: its seventh, 10x10, centred on (150, 100).
        Assert.Equal(new IntRect(145, 95, 10, 10), spell.collisionRect);

        Vector2f turned = spell.NewOrientation(new Vector2f(1, 0), MathF.PI / 2);
        // Five decimal places allow for the float cosine of pi/2, about -4.4e-8 rather than zero.
        Assert.Equal(0, turned.X, 5);
        Assert.Equal(1, turned.Y, 5);
        // The sprite is private, so reflection reads it to confirm that a quarter turn sets 90
        // degrees of rotation.
        Sprite sprite = (Sprite)typeof(Spell).GetField("spellSprite", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(spell);
        Assert.Equal(90, sprite.Rotation, 3);
    }
}

public class FrameTests
{
    [Fact]
    public void FollowsTheViewOnlyInUpdate()
    {
        RenderWindow window = new RenderWindow(new VideoMode(480, 270), "FrameTests");
        window.SetView(new View(new FloatRect(0, 0, 480, 270)));
        Frame frame = new Frame { window = window };
        frame.Initialize();
        frame.Update(0);
        // Frame places itself at the view's centre: a 480 by 270 view from (0, 0) centres on (240,
        // 135).
        Assert.Equal(new Vector2f(240, 135), frame.framePosition);

        window.SetView(new View(new FloatRect(100, 0, 480, 270)));
        frame.UpdatePauseScreen(0);
        Assert.Equal(new Vector2f(240, 135), frame.framePosition);
        frame.Update(0);
        Assert.Equal(new Vector2f(340, 135), frame.framePosition);
        window.Close();
    }
}

public class ButtonTests
{
    [Fact]
    public void ClicksOnlyWhenPressedAndReleasedOnTheDrawnButton()
    {
        RenderWindow window = new RenderWindow(new VideoMode(200, 200), "ButtonTests");
        int clicks = 0;
        Button button = new Button(window) { buttonText = new Text("Play", AssetManager.Fonts["m5x7"]), OnClick = () => clicks++ };
        button.Initialize();
        button.Position = new Vector2f(100, 100);
        button.Update(0);
        button.UpdatePauseScreen(0);
        // A C# event can only be raised by its declaring class, so the test fetches the event's
        // private delegate field and invokes it as a press.
        var pressed = (EventHandler<MouseButtonEventArgs>)typeof(SFML.Window.Window).GetField("MouseButtonPressed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);

        // The drawn button spans (64, 88) to (136, 112); the release is seen by UpdatePauseScreen.
        button.fixedMousePos = new Vector2f(66, 100);
        pressed(window, new MouseButtonEventArgs { Button = Mouse.Button.Left });
        button.UpdatePauseScreen(0);
        Assert.Equal(1, clicks);

        // At x 140, four units right of the button's 136 edge, the press misses and the count
        // stays 1.
        button.fixedMousePos = new Vector2f(140, 100);
        pressed(window, new MouseButtonEventArgs { Button = Mouse.Button.Left });
        button.UpdatePauseScreen(0);
        Assert.Equal(1, clicks);
        window.Close();
    }
}
