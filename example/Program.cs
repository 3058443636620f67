/*
 * Builds a small scene around a player at the origin facing +z, with one compass and six
 * navigation objects, and drives it by hand: Frame sends Update to the compass and prints each
 * marker's distance, angle, bar position, scale, sprite, visibility and quest flag. The top-level
 * statements print a first frame, put the player inside Area, run a compass node on Character,
 * print again, then load a save register into Ahead and print once more. Private fields are filled
 * by reflection through Serialize, so their names must match the targets' field names exactly.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Save.Logic;
using ElleLia.VF.Compass.Data;
using ElleLia.VF.Compass.Logic;
using ElleLia.VF.Save.Logic;
using UnityEngine;
using static UnityEngine.Object;

var demo = new Demo();
// In the first frame Ahead, Right, Far and Area show; Behind at 180° is past the 90° angle limit,
// and nested Character stays hidden while the player is outside Area.
demo.Frame();
demo.EnterArea();
// The tests expect the node to set Character.Enabled from the flag and make it the quest mark, so
// Character shows next frame with the QuestMark sprite while Area hides.
demo.RunNode(demo.Character.Guid, true);
demo.Frame();
// The save test shows slot 0 carrying Enabled and slot 1 a definition id; id 7 matches Definition,
// so the last frame names Ahead Old Mill with the Mill icon.
demo.Manager(demo.Ahead).Load(new SaveRegister { [0] = true, [1] = demo.Definition.ElementID });
demo.Frame();

public class Demo
{
    public readonly Scene Scene = new();
    /// <summary>
    /// The Player tag is what OnTriggerEnter checks, so entering Area with this collider sets
    /// Area.IsPlayerInside.
    /// </summary>
    public readonly Collider Player = new GameObject("Player") { tag = "Player" }.AddComponent<Collider>();
    /// <summary>
    /// Created before any navigation object, so its Awake has set Compass.Instance by the time each
    /// object's Start registers with it.
    /// </summary>
    public readonly Compass Compass = new GameObject("Compass").AddComponent<Compass>();
    /// <summary>
    /// Load looks definitions up by this ElementID in the database added to the scene's project in
    /// the constructor.
    /// </summary>
    public readonly NavigationObjectDefinitionSO Definition = new() { name = "Old_Mill_SO", ElementID = new(7) };
    public readonly NavigationObject Ahead, Right, Behind, Far, Area, Character;
    /// <summary>
    /// A new array on each read; its order (Ahead, Right, Behind, Far, Area, Character) fixes the
    /// order of printed lines and of the test's visibility string.
    /// </summary>
    public NavigationObject[] Objects => new[] { Ahead, Right, Behind, Far, Area, Character };

    public Demo()
    {
        var questMark = new PoiQuestMarkData();
        Serialize(questMark, "_type", PoiType.Character);
        Serialize(questMark, "_questMarkIcon", new Sprite { name = "QuestMark" });
        Serialize(Compass, "_questMarks", new[] { questMark });
        Serialize(Compass, "_player", Player.transform);
        // With width 400, the compass maps angles of -90° to +90° onto x from -200 to 200.
        Serialize(Compass, "_bar", new RectTransform { rect = new(400) });
        Serialize(Compass, "_iconPrefab", new UnityEngine.UI.Image());
        Serialize(Definition, "_icon", new Sprite { name = "Mill" });
        Serialize(Definition, "_name", new UnityEngine.Localization.LocalizedString("Old Mill"));
        Scene.Project.Databases.Add(new NavigationDefinitionsDatabaseSO { Elements = new[] { Definition } });

        Ahead = Add("Ahead", 0, 10, 0);
        Right = Add("Right", 10, 0, PoiOptions.UseCustomScale);
        Behind = Add("Behind", 0, -10, 0);
        // At 500 m, beyond the 100 m default limit, Far shows only through IgnoreDistanceLimit.
        Far = Add("Far", 0, 500, PoiOptions.IgnoreDistanceLimit);
        Area = Add("Area", -10, 0, PoiOptions.HideIfPlayerIsInside);
        Character = Add("Character", -10, 1, PoiOptions.IsNested, PoiType.Character);
        // Setting the parent after registration still works because the compass reads ParentGuid
        // on every Update.
        Character.ParentGuid = Area.Guid;
    }

    private NavigationObject Add(string name, float x, float z, PoiOptions options, PoiType type = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new(x, 0, z);
        var navigationObject = gameObject.AddComponent<NavigationObject>();
        gameObject.AddComponent<NavigationSaveContainerInstaller>();
        navigationObject.PoiOptions = options;
        Serialize(navigationObject, "_icon", new Sprite { name = name });
        Serialize(navigationObject, "_customScale", 2f);
        Serialize(navigationObject, "_poiType", type);
        // Start runs only through this message; it registers the object with Compass.Instance,
        // which creates its marker.
        gameObject.SendMessage("Start");
        return navigationObject;
    }

    /// <summary>
    /// GetPOI gives null for a guid never registered, and Frame would then fail on poi.Object.
    /// </summary>
    public NavigationPOI Poi(NavigationObject navigationObject) => Compass.GetPOI(navigationObject.Guid);

    public void Frame()
    {
        Compass.gameObject.SendMessage("Update");
        System.Console.WriteLine(string.Concat(Objects.Select(Poi).Select(poi =>
            $"{poi.Object.Name} {poi.Distance:0}m {poi.SignedAngle:0}° x{poi.Image.rectTransform.localPosition.x:0} " +
            $"*{poi.Image.rectTransform.localScale.x} {poi.Image.sprite.name} shown:{poi.IsVisible} quest:{poi.IsSetAsQuestMark}\n")));
    }

    public void EnterArea() => Area.gameObject.SendMessage("OnTriggerEnter", Player);

    /// <summary>
    /// Each call builds a fresh node and a container around the player, whose installers run
    /// Install before the node executes.
    /// </summary>
    public void RunNode(string guid, bool enable)
    {
        var node = new CompassLogicNode();
        Serialize(node, "_poiGUID", guid);
        Serialize(node, "_enable", enable);
        Serialize(node, "_asQuestMark", true);
        node.Execute(new ObjectContainer(Player.gameObject, Scene));
    }

    /// <summary>
    /// Each call builds a new container and reruns every installer's Install, so the manager is new
    /// each time; Single throws unless exactly one ISavableObjectManager results.
    /// </summary>
    public ISavableObjectManager Manager(NavigationObject navigationObject) =>
        new ObjectContainer(navigationObject.gameObject, Scene).Managers.OfType<ISavableObjectManager>().Single();
}
