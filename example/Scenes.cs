// The scenes of the game, which Unity would load from its scene files (not in the repository):
// each is built from the game's real classes, with the objects named as the scripts look them up
// and every texture and font a blank placeholder named after its field.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    // Scene 0 and 1 of the chosen front end, and scene N+1 for level N.
    public static void Register(bool secondMenu)
    {
        if (secondMenu)
        {
            PlayerLoop.AddScene(0, "menu", () => Add<menu>(new GameObject("menu")));
            PlayerLoop.AddScene(1, "Level", () => Add<Level>(new GameObject("Level")));
        }
        else
        {
            PlayerLoop.AddScene(0, "Menu", BuildMenu);
            PlayerLoop.AddScene(1, "Levels", BuildLevels);
        }
        for (int level = 1; level <= 70; level++)
            PlayerLoop.AddScene(level + 1, "Level" + level, BuildLevel);
    }

    static void BuildMenu()
    {
        GameObject menuObject = new GameObject("Menu");
        Menu buttons = Add<Menu>(menuObject);
        buttons.startWidth = buttons.rateWidth = buttons.soundWidth = buttons.quitWidth = 200;
        buttons.startHeight = buttons.rateHeight = buttons.soundHeight = buttons.quitHeight = 60;
        Add<ValbeDexAds>(menuObject);
        Add<onReklam>(menuObject);
    }

    static void BuildLevels()
    {
        LevelControl pages = Add<LevelControl>(new GameObject("LevelControl"));
        pages.level1 = new GameObject("Levels");
        Add<Levels>(pages.level1);
        pages.level2 = new GameObject("Levels2");
        Add<Levels2>(pages.level2);
        pages.level2.SetActive(false);
    }

    static void BuildLevel()
    {
        GameObject car = new GameObject("Car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        Add<CarControl>(car);
        string[] colliders = { "fWC1", "fWC2", "rWC1", "rWC2" }, wheels = { "fW1", "fW2", "rW1", "rW2" };
        for (int i = 0; i < 4; i++)
        {
            Vector3 at = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? 1.3f : -1.3f);
            Place(colliders[i], at, car).AddComponent<WheelCollider>();
            Place(wheels[i], at, car);
        }
        Place("ArkaLamba1", new Vector3(-0.6f, 0.5f, -2), car).AddComponent<Light>();
        Place("ArkaLamba2", new Vector3(0.6f, 0.5f, -2), car).AddComponent<Light>();
        Place("KameraTakip", new Vector3(0, 1, 2), car);
        PlayerLoop.Asset(car);

        Place("StartPosition", new Vector3(0, 0, 0));
        Place("Park", new Vector3(0, 0, 12));
        Place("CrashSound", new Vector3(0, 0, 0)).AddComponent<AudioSource>();
        Add<EngelControl>(Place("Barriar", new Vector3(4, 0, 6)));
        Place("E", new Vector3(-8, 0, 8));
        GameObject camera = Place("Camera", new Vector3(0, 3, -7));
        Add<CarCameraFollow>(camera);
        Add<ColorCorrectionEffect>(camera);
        Add<CarCreate>(new GameObject("CarCreate")).cars = car;
        GameObject control = new GameObject("GameControl");
        Add<GameControl>(control);
        Add<SteeringWheelControl>(control);
        Add<Timer>(control);
    }

    static GameObject Place(string name, Vector3 position, GameObject parent = null)
    {
        GameObject placed = new GameObject(name);
        placed.transform.parent = parent?.transform;
        placed.transform.position = position;
        return placed;
    }

    // Adds the script and gives each of its texture and font fields a blank placeholder.
    static T Add<T>(GameObject owner) where T : Component, new()
    {
        T script = owner.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
            if (field.FieldType == typeof(Font) || typeof(Texture).IsAssignableFrom(field.FieldType))
            {
                Object placeholder = (Object)System.Activator.CreateInstance(field.FieldType);
                placeholder.name = field.Name;
                field.SetValue(script, placeholder);
            }
        return script;
    }
}
