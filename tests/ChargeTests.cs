/*
 * Checks the charge scripts through Host frames: the field button and field arrow, the field-line
 * arrow, the buttons that place charge copies, the motion of movable charges, merging a plus with
 * a minus, and static charges that absorb whatever touches them and send out ripples. Charges are
 * bodies with a num count and a tag of PLUS, MINUS or NUTRAL. Scripts swap objects by
 * instantiating prefabs, so several tests build prefabs and look the copies up by name or tag.
 * Contacts come from Host's rule of centres under 1 unit apart, so every touching pair is placed
 * closer than that.
 */
using System;
using UnityEngine;
using Xunit;

public class ChargeTests : SceneTest
{
    [Fact]
    public void FieldButtonSetsTheFieldFromTheCursor()
    {
        Make("input").AddComponent<C_Inputs>();
        var field = Field().GetComponent<C_field>();
        var button = Make("fieldb").AddComponent<C_fieldb>();
        MouseAtWorld(1.4f, -2.6f);
        Host.Press();
        button.ButtonDown();
        // The field is taken while the button is held. Moving the cursor to the origin after the
        // release leaves the value from the press.
        Host.Step();
        Host.Release();
        MouseAtWorld(0f, 0f);
        Host.Step(2);
        Assert.Equal((2f, -6f), (field.field.x, field.field.y));
    }

    [Fact]
    public void FieldArrowHidesWhileZeroAndTurnsToTheField()
    {
        var field = Field().GetComponent<C_field>();
        field.transform.localScale = new Vector3(2f, 1f, 1f);
        Host.Step();
        // A zero field hides the arrow by setting its width to 0. The width of 2 is remembered and
        // restored once the field is nonzero, as the next step shows.
        Assert.Equal(0f, field.transform.localScale.x);
        field.field = new Vector2(0f, 3f);
        Host.Step();
        Assert.Equal((2f, 1f), (field.transform.localScale.x, field.transform.localScale.y));
        // A field of (0, 3) points straight up, so atan2(3, 0) gives 90°.
        Assert.Equal(90f, field.transform.rotation.eulerAngles.z, 4);
    }

    [Theory]
    [InlineData("MINUS", 0f)]
    [InlineData("PLUS", 180f)]
    public void FieldLineArrowPointsAlongThePushOnAPlus(string tag, float angle)
    {
        Field();
        Body("charge", tag, 2f, 0f, 2, true);
        var arrow = Make("arrow").AddComponent<C_arrow>().transform;
        Host.Step();
        // A minus at +x gives 0° and a plus there gives 180°, so the arrow at the origin points
        // toward a minus and away from a plus.
        Assert.Equal(angle, arrow.rotation.eulerAngles.z, 4);
        // The expected width is a logistic curve at 50 shifted down by one half, which is 0.5 to
        // four places.
        Assert.Equal(1f / (1f + MathF.Exp(-50f)) - 0.5f, arrow.localScale.x, 4);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ChargeButtonsPlaceCopiesOnWholeUnits(bool plusButton)
    {
        Make("input").AddComponent<C_Inputs>();
        var prefab = Prefab("charge", "CHARGE");
        var button = Make("button", "Untagged", 3f, 4f);
        Action down;
        if (plusButton) { var b = button.AddComponent<C_plusb>(); b.plus = prefab; down = b.ButtonDown; }
        else { var b = button.AddComponent<C_minusb>(); b.plus = prefab; down = b.ButtonDown; }
        Host.Step();
        MouseAtWorld(1.4f, -2.6f);
        Host.Press();
        down();
        var copy = GameObject.FindGameObjectWithTag("CHARGE");
        // ButtonDown puts the copy at the button's own place at once, before any frame runs.
        Assert.Equal((3f, 4f), (copy.transform.position.x, copy.transform.position.y));
        Host.Step();
        // After one frame the copy follows the cursor at (1.4, -2.6), rounded to whole units as
        // (1, -3) with z 0.
        Assert.Equal((1f, -3f, 0f), (copy.transform.position.x, copy.transform.position.y, copy.transform.position.z));
        MouseAtWorld(-2f, 1f);
        Host.Step();
        Host.Release();
        MouseAtWorld(3f, 3f);
        Host.Step(2);
        // Once released, the copy stays where it was last dragged, even when the cursor moves on
        // to (3, 3).
        Assert.Equal((-2f, 1f), (copy.transform.position.x, copy.transform.position.y));
        Host.Press();
        down();
        // A second press on the button makes a new copy, leaving the first in place.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CHARGE").Length);
    }

    [Fact]
    public void MovableChargesFollowTheForceSumAndTheField()
    {
        Field().GetComponent<C_field>().field = new Vector2(2f, 0f);
        var plus = Body("plus", "PLUS", 0f, 5f, 1, false);
        plus.AddComponent<C_plus>();
        var minus = Body("minus", "MINUS", 0f, -5f, 1, false);
        minus.AddComponent<C_minus>();
        Host.Step(3);
        // The plus and the minus pull each other along y, while the field of (2, 0) pushes the
        // plus toward +x and the minus toward -x.
        Assert.True(plus.transform.position.x > 0f && plus.transform.position.y < 5f);
        Assert.True(minus.transform.position.x < 0f && minus.transform.position.y > -5f);
    }

    [Theory]
    [InlineData(5, 3, false, "PLUS", 2)]
    [InlineData(3, 5, false, "MINUS", 2)]
    [InlineData(4, 4, false, "NUTRAL", 0)]
    [InlineData(5, 3, true, null, 0)]
    public void PlusMergesWithAMovableMinus(int plusNum, int minusNum, bool minusStatic, string merged, int mergedNum)
    {
        Field();
        var plus = Body("plus", "PLUS", -0.4f, 0f, plusNum, false);
        plus.GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 0f);
        var script = plus.AddComponent<C_plus>();
        script.plus = Prefab("merged", "PLUS");
        script.sminus = Prefab("merged", "MINUS");
        script.nutral = Prefab("merged", "NUTRAL");
        foreach (var prefab in new[] { script.plus, script.sminus, script.nutral })
        {
            prefab.AddComponent<C_num>();
            prefab.AddComponent<Rigidbody2D>();
        }
        var minus = Body("minus", "MINUS", 0.4f, 0f, minusNum, minusStatic);
        if (!minusStatic) minus.AddComponent<C_minus>();
        // Only the plus has a velocity, so it moves 2/60 before contacts are checked. The pair
        // then lies about 0.77 apart and merges in this frame.
        Host.Step();
        var copy = GameObject.Find("merged");
        if (merged == null)
        {
            // A minus made with the static flag and no C_minus script is not merged, and both
            // charges remain.
            Assert.Null(copy);
            Assert.True(plus != null && minus != null);
            return;
        }
        Assert.True(plus == null && minus == null);
        Assert.Equal(merged, copy.tag);
        // The larger count keeps its sign and takes the difference, as in 5 − 3 = 2. Equal counts
        // give a NUTRAL copy with 0.
        Assert.Equal(mergedNum, copy.GetComponent<C_num>().num);
        // These values are the means of the pair's x positions and velocities after the plus alone
        // has moved: (-0.4 + 2/60 + 0.4)/2 = 1/60 and (2 + 0)/2 = 1. The copy is made during Move,
        // after Move has taken its body list, so it is not moved in that frame.
        Assert.Equal(1f / 60f, copy.transform.position.x, 4);
        Assert.Equal(1f, copy.GetComponent<Rigidbody2D>().velocity.x, 4);
    }

    /// <summary>A static charge (C_splus or C_sminus) with its replacement and ripple prefabs.</summary>
    static GameObject StaticCharge(bool plus, int num)
    {
        // The replacement carries the opposite tag, so when the charge's sign flips, the charge is
        // swapped for that prefab's copy.
        var charge = Body("static", plus ? "PLUS" : "MINUS", 0f, 0f, num, true);
        charge.AddComponent<SpriteRenderer>();
        var replacement = Prefab("replacement", plus ? "MINUS" : "PLUS");
        replacement.AddComponent<C_num>();
        replacement.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        var ripple = Prefab("hamon", "RIPPLE");
        if (plus) { var s = charge.AddComponent<C_splus>(); s.sminus = replacement; s.hamon = ripple; }
        else { var s = charge.AddComponent<C_sminus>(); s.splus = replacement; s.hamon = ripple; }
        return charge;
    }

    [Theory]
    [InlineData(true, 0, "PLUS", 4, 4, "splus", false)]
    [InlineData(true, 5, "MINUS", 3, 2, null, false)]
    [InlineData(true, 5, "MINUS", 5, 0, "snutral", false)]
    [InlineData(true, 3, "MINUS", 5, 2, null, true)]
    [InlineData(true, 0, "MINUS", 3, 3, null, true)]
    [InlineData(false, 0, "MINUS", 4, 4, "sminus", false)]
    [InlineData(false, 5, "PLUS", 3, 2, null, false)]
    [InlineData(false, 5, "PLUS", 5, 0, "snutral", false)]
    [InlineData(false, 3, "PLUS", 5, 2, null, true)]
    [InlineData(false, 0, "PLUS", 3, 3, null, true)]
    public void StaticChargesAbsorbWhatTouchesThem(bool plus, int num, string tag, int touching, int result, string sprite, bool replaced)
    {
        var charge = StaticCharge(plus, num);
        var toucher = Body("toucher", tag, 0.5f, 0f, touching, false);
        Host.Step();
        // The toucher is removed in every case. Only the charge's count, its sprite or its
        // replacement differs.
        Assert.True(toucher == null);
        Assert.Equal(replaced, charge == null);
        var holder = replaced ? GameObject.Find("replacement") : charge;
        // Each case can be traced this way. An empty plus touched by a plus of 4 takes 4 and the
        // sprite splus. A plus of 5 touched by a minus of 3 keeps 2. Against a minus of 5 it drops
        // to 0 and shows snutral. A plus of 3 touched by a minus of 5 is replaced by a minus copy
        // holding 2.
        Assert.Equal(result, holder.GetComponent<C_num>().num);
        if (sprite != null) Assert.Equal(sprite, charge.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StaticChargesRippleEvery60Frames(bool plus)
    {
        StaticCharge(plus, 1);
        Host.Step();
        Assert.Single(GameObject.FindGameObjectsWithTag("RIPPLE"));
        Host.Step(59);
        Assert.Single(GameObject.FindGameObjectsWithTag("RIPPLE"));
        Host.Step();
        // The first frame sends one ripple at once. The next comes 60 frames later, and the
        // earlier ripple is still present then.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("RIPPLE").Length);
    }
}
