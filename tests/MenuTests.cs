/*
 * Checks the Escape menu. Opening it hides the HUD, stops look and movement, and shows the cursor.
 * Its buttons are pressed through Play.Press, which aims the pointer at a drawn button's centre.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EscapeOpensTheMenuInvertFlipsTheLookAndResumeClosesIt()
    {
        Play.Level2();
        var look = Play.Get<MouseLook>("PlayerCam");
        var sensitivity = look.sensitivityY;
        Play.Run(1, KeyCode.Escape);
        Assert.True(Menu.menuActive);
        Assert.Null(GameObject.Find("GUIobjects"));
        Assert.False(look.enabled || Play.Get<FPSInputController>("PlayerCam").enabled);
        Assert.True(Screen.showCursor);
        Assert.Contains(Engine.Drawn, d => d.text == "LMB : INTERACT");
        Play.Press("INVERT MOUSE");
        Play.Run(1);
        // Each INVERT MOUSE press negates sensitivityY and marks the label with X. A second press
        // restores the original value.
        Assert.Equal(-sensitivity, look.sensitivityY);
        Assert.Contains(Engine.Drawn, d => d.text == "INVERT MOUSE  X");
        Play.Press("INVERT MOUSE");
        Assert.Equal(sensitivity, look.sensitivityY);
        Play.Press("RESUME");
        Assert.False(Menu.menuActive);
        Assert.NotNull(GameObject.Find("GUIobjects"));
        Assert.True(look.enabled && Play.Get<FPSInputController>("PlayerCam").enabled);
        Assert.False(Screen.showCursor);
        Play.Run(1);
        // One frame after RESUME, no buttons are drawn.
        Assert.DoesNotContain(Engine.Drawn, d => d.kind == "Button");
    }

    [Fact]
    public void ExitQuitsExceptOnAWebPlayer()
    {
        Play.Level2();
        Play.Run(1, KeyCode.Escape);
        Play.Press("EXIT");
        Assert.True(Engine.Quit);

        Play.Level2(RuntimePlatform.WindowsWebPlayer);
        Play.Run(1, KeyCode.Escape);
        // On a web player the menu draws no EXIT button.
        Assert.DoesNotContain(Engine.Drawn, d => d.text == "EXIT");
    }
}
