/*
 * Checks the fan, the button and plunger, the bubble, the boxes and the marks of the game scene by
 * sending them the messages the host would deliver and stepping frames. The frames are 0.02 s, the
 * stub's fixed step, except for the marks, which use quarter-second and eighth-second frames.
 */
using UnityEngine;
using Xunit;

public class PieceTests
{
    const float Dt = 0.02f;

    public PieceTests()
    {
        Start.Scene("Game");
        Host.Frames(1, Dt);
    }

    /// <summary>
    /// Sends one trigger-stay from the box to the fan and returns how much that raised the box's
    /// upward velocity.
    /// </summary>
    static float Push(Box box)
    {
        float before = box.rigidbody.velocity.y;
        Scenes.Fan.gameObject.SendMessage("OnTriggerStay", box.collider);
        return box.rigidbody.velocity.y - before;
    }

    [Fact]
    public void FanSpinsUpPushesAndPausesItsSound()
    {
        Fan fan = Scenes.Fan;
        fan.gameObject.SendMessage("OnGo");
        Host.Frames(10, Dt);
        // The bubbles fade in over 0.4 s: half after 10 frames of 0.02 s, full after 20.
        Assert.Equal(0.5f, fan.SpriteBubbles.Color.a);
        Host.Frames(10, Dt);
        Assert.Equal(1f, fan.SpriteBubbles.Color.a);
        Assert.True(fan.audio.isPlaying);

        // The push weakens with height: at y 150 the box is pushed less but still pushed, and the
        // static box is not pushed at all.
        float near = Push(Scenes.FanBox);
        Scenes.FanBox.transform.localPosition = new Vector3(0, 150, 0);
        float far = Push(Scenes.FanBox);
        Assert.True(far > 0 && near > far);
        Assert.Equal(0, Push(Scenes.StaticBox));

        fan.Pause(true);
        Assert.False(fan.audio.isPlaying);
        fan.Pause(false);
        Assert.True(fan.audio.isPlaying);
        // Stopping ends the push at once, while the bubbles take 0.4 s to fade out.
        fan.gameObject.SendMessage("OnStop");
        Assert.Equal(0, Push(Scenes.FanBox));
        Host.Frames(20, Dt);
        Assert.Equal(0f, fan.SpriteBubbles.Color.a);
    }

    [Fact]
    public void BoxOnTheButtonMovesThePlungerOutThenBack()
    {
        GameObject trigger = Scenes.ButtonCollider.gameObject;
        Transform plunger = Scenes.Plunger.Sprite.transform;
        trigger.SendMessage("OnTriggerEnter", Scenes.StaticBox.collider);
        // A static box on the button does not press it.
        Assert.False(Scenes.Button.Out);

        Scenes.Button.transform.localEulerAngles = new Vector3(0, 0, 90);
        trigger.SendMessage("OnTriggerEnter", Scenes.FanBox.collider);
        // Turned 90 degrees, the button sprite still sinks 8 along the button's own y.
        Assert.Equal(-8, Scenes.Button.Sprite.transform.localPosition.y);
        // Turned, the shadow still moves with the sprite along the button's own y.
        Vector3 moved = Scenes.Button.SpriteShadow.transform.localPosition - Entity.GetShadowOffset(90);
        Assert.Equal(0, moved.x, 4);
        Assert.Equal(-8, moved.y, 4);
        Host.Frames(10, Dt);
        // Still speeding up: a t^2 / 2.
        Assert.Equal(250 * 0.2f * 0.2f / 2, plunger.localPosition.x, 3);
        Host.Frames(40, Dt);
        Assert.Equal(Scenes.Plunger.Length, plunger.localPosition.x);

        // The same box entering again with no exit between releases the button and sends the
        // plunger back.
        trigger.SendMessage("OnTriggerEnter", Scenes.FanBox.collider);
        Assert.Equal(0, Scenes.Button.Sprite.transform.localPosition.y);
        Host.Frames(10, Dt);
        // Run backward, the motion starts with its slow-down: 500 t^2 / 2 from the end.
        Assert.Equal(70 - 500 * 0.2f * 0.2f / 2, plunger.localPosition.x, 3);
        Host.Frames(40, Dt);
        Assert.Equal(0, plunger.localPosition.x);
    }

    [Fact]
    public void BubblePopsOnceAndGoesAtTheFramesEnd()
    {
        Scenes.Bubble.gameObject.SendMessage("OnTap");
        // The second tap neither pops again nor counts again, and the popped bubble stays found
        // until the frame ends.
        Scenes.Bubble.gameObject.SendMessage("OnTap");
        Assert.Single(Object.FindObjectsOfType(typeof(Babble)));
        Host.Frames(1, Dt);
        Assert.Empty(Object.FindObjectsOfType(typeof(Babble)));
        Assert.Equal(10, Profiles.Active.AchievementProgress[(int)AchievementName.PopBubbles]);
    }

    [Fact]
    public void DynamicBoxHidesItsStaticSpritesAndTurnsItsShadow()
    {
        Assert.True(Scenes.FanBox.StaticSprites[0].Hidden);
        Assert.False(Scenes.StaticBox.StaticSprites[0].Hidden);
        Scenes.FanBox.transform.localEulerAngles = new Vector3(0, 0, 90);
        Scenes.StaticBox.transform.localEulerAngles = new Vector3(0, 0, 90);
        // After a frame only the dynamic box turns its shadow offset with its angle; the static
        // box keeps the offset for 0 degrees.
        Host.Frames(1, Dt);
        Assert.Equal(Entity.GetShadowOffset(90), Scenes.FanBox.SpriteShadow.transform.localPosition);
        Assert.Equal(Entity.GetShadowOffset(0), Scenes.StaticBox.SpriteShadow.transform.localPosition);

        // At minus the shadow angle the offset points straight down by the shadow distance.
        Vector3 down = Entity.GetShadowOffset(-Options.ShadowAngle);
        Assert.Equal(0, down.x, 4);
        Assert.Equal(-Options.ShadowDistance, down.y, 4);
    }

    [Fact]
    public void MarkWaitsFadesInShowsFadesOutAndGoes()
    {
        SpriteText text = Scenes.Mark.Text;
        // The mark shows nothing for 1 s, then fades in over 0.3 s, so the first frame after the
        // wait gives 0.25 over 0.3, about 0.83.
        Host.Frames(4, 0.25f);
        Assert.Equal(0f, text.Color.a);
        Host.Frames(1, 0.25f);
        Assert.Equal(0.25f / 0.3f, text.Color.a, 4);
        Host.Frames(21, 0.25f);
        Assert.Equal(1f, text.Color.a);
        // Still fully shown at 6.5 s, the mark is gone one frame later.
        Host.Frames(1, 0.25f);
        Assert.Empty(Object.FindObjectsOfType(typeof(Mark)));

        Scenes.Load("Game");
        Host.Frames(6, 0.25f);
        // HideMarks fades the fully shown mark out over 0.2 s: one 0.125 s frame leaves 1 minus
        // 0.625, which is 0.375, and the next removes it.
        GameAPI.Instance.HideMarks();
        Host.Frames(1, 0.125f);
        Assert.Equal(1 - 0.125f / 0.2f, Scenes.Mark.Text.Color.a, 4);
        Host.Frames(1, 0.125f);
        Assert.Empty(Object.FindObjectsOfType(typeof(Mark)));
    }
}
