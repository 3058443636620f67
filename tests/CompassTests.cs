/*
 * Runs the Demo scene under xUnit, which builds a new test class instance, and so a new scene, for
 * each test. Shown turns marker visibility into one digit per object in Objects order.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Compass.Data;
using Xunit;

public class CompassTests : Demo
{
    private string Shown() => string.Concat(Objects.Select(o => Poi(o).IsVisible ? 1 : 0));

    [Fact]
    public void CompassPlacesAndHidesMarkers()
    {
        Frame();
        // Traced: Ahead 0°, Right 90°, Far exempt from distance and Area -90° show; Behind at 180°
        // and Character outside its parent hide.
        Assert.Equal("110110", Shown());
        Assert.Equal((-200, 2), (Poi(Area).Image.rectTransform.localPosition.x, Poi(Right).Image.rectTransform.localScale.x));

        Ahead.Enabled = false;
        // Clearing the POI's options drops Far's distance exemption, so at 500 m it hides.
        Poi(Far).Options = 0;
        EnterArea();
        Frame();
        // Ahead is disabled, Far is too far, Area hides with the player inside, and Character now
        // shows at about -84° because its parent holds the player.
        Assert.Equal("010001", Shown());
    }

    [Fact]
    public void NodeSetsOneQuestMark()
    {
        var mark = Poi(Character);
        RunNode(Character.Guid, false);
        // Character's type matches the only quest-mark entry, so it gets the QuestMark sprite and
        // the added IgnoreDistanceLimit.
        Assert.Equal((false, "QuestMark", PoiOptions.IsNested | PoiOptions.IgnoreDistanceLimit), (Character.Enabled, mark.Image.sprite.name, mark.Options));

        RunNode(Ahead.Guid, true);
        // Moving the quest mark resets Character to its own sprite and options; Ahead keeps its
        // sprite since no entry matches its type.
        Assert.Equal(("Character", false, PoiOptions.IsNested, "Ahead"), (mark.Image.sprite.name, mark.IsSetAsQuestMark, mark.Options, Poi(Ahead).Image.sprite.name));

        RunNode("unknown", false);
        // An unknown guid changes neither Ahead's state nor its quest mark.
        Assert.True(Ahead.Enabled && Poi(Ahead).IsSetAsQuestMark);
    }

    [Fact]
    public void SaveAndLoadThroughTheInstaller()
    {
        var register = new SaveRegister();
        Ahead.Enabled = false;
        Ahead.SetupFromDefinition(Definition);
        Manager(Ahead).Save(register);
        // Right takes on Ahead's saved disabled state and definition.
        Manager(Right).Load(register);
        Assert.Equal((false, "Old Mill", "Mill"), (Right.Enabled, Right.Name, Poi(Right).Image.sprite.name));

        Manager(Far).Load(new SaveRegister { [1] = new UintID(99) });
        // Id 99 matches no definition, so Far keeps its own name.
        Assert.Equal("Far", Far.Name);

        Manager(Behind).Load(new SaveRegister());
        // An empty register yields default values, so Behind loads as disabled.
        Assert.Equal((false, "Old Mill "), (Behind.Enabled, Definition.ElementName));
    }
}
