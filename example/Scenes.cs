// The host's part of the scenes: the objects, prefabs and inspector values that the two scenes would
// hold in the engine, built from code. There is no art: no sprites, meshes, clips or animations.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Video;
using static System.FormattableString;

/// <summary>
/// Builds both scenes in code and keeps the objects that Status and the tests read in static
/// fields. Every ZombieMain build replaces them, so a reference kept from an earlier round compares
/// equal to null once Engine clears that scene.
/// </summary>
public static class Scenes
{
    public static string running;
    public static Camera camera;
    public static Text amountLabel;
    public static Image intro;
    public static Image outro;
    public static GameObject arrow;

    /// <summary>Builds the scene of that name in the stand-in's running scene.</summary>
    public static void Load(string name)
    {
        // running is set before anything is built, so any other name builds nothing, yet Status
        // still reports it.
        running = name;
        if (name == "Intro")
            Intro();
        else if (name == "ZombieMain")
            ZombieMain();
    }

    static void Intro()
    {
        var video = new GameObject();
        var player = video.AddComponent<VideoPlayer>();
        // The intro test finds the scene still Intro after 3 s of play and ZombieMain 0.2 s later.
        player.clip = new VideoClip { length = 3 };
        video.AddComponent<LoadLevel>().player = player;
    }

    static void ZombieMain()
    {
        // Prefabs are never added to the running scene, so they get no Awake, Start or Update and
        // FindObjectsOfType skips them; they serve only as templates for Instantiate.
        var splat = new GameObject(prefab: true);
        splat.AddComponent<SpriteRenderer>();
        splat.AddComponent<Decay>();

        var puke = new GameObject(prefab: true);
        puke.AddComponent<Rigidbody>();
        puke.AddComponent<Collider>().radius = 0.3f;
        var pukeScript = puke.AddComponent<PukeScript>();
        // Instantiate remaps only fields that point at the copied object or its own components, so
        // every puke copy keeps pointing at this same splat prefab.
        pukeScript.contactSprites = new[] { splat };
        pukeScript.dmg = 1;

        // The arrow that shows where the horde aims its puke.
        arrow = new GameObject();

        var zombie = new GameObject(prefab: true) { tag = "Player" };
        zombie.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
        zombie.AddComponent<Rigidbody>();
        zombie.AddComponent<Collider>();
        zombie.AddComponent<Animator>();
        zombie.AddComponent<MeshRenderer>();
        var zombieScript = zombie.AddComponent<ZombieScript>();
        // healthShadow here and head below point at the prefab itself; Instantiate remaps both to
        // each copy.
        zombieScript.healthShadow = zombie;
        zombieScript.maxHealth = zombieScript.health = 100;
        zombieScript.speed = 5;
        zombieScript.decayRatePerS = 4;
        zombie.AddComponent<ZombieAnim>();
        var zombiePuke = zombie.AddComponent<ZombiePuke>();
        zombiePuke.head = zombie;
        zombiePuke.pukeGO = puke;
        zombiePuke.pukeForce = 6;
        zombiePuke.pivotedArrow = arrow;

        var human = new GameObject(prefab: true) { tag = "Human" };
        var body = human.AddComponent<Collider>();
        // Engine reports an overlap only when one of the two colliders is a trigger. The zombie
        // and puke colliders are not, so puke never triggers against zombies, and the contacts
        // that humans and the fence get come through trigger spheres like this one.
        body.isTrigger = true;
        human.AddComponent<NavMeshAgent>().speed = 2;
        human.AddComponent<SpriteRenderer>();
        var humanScript = human.AddComponent<Human>();
        humanScript.anim = human.AddComponent<Animator>();
        humanScript.attackRange = 1.5f;
        humanScript.attackTime = 1;
        humanScript.waitTime = 0.5f;
        humanScript.health = 3;
        humanScript.damage = 10;
        human.AddComponent<KeepSpriteStraight>();

        var ui = new GameObject();
        amountLabel = new GameObject().AddComponent<Text>();
        intro = new GameObject().AddComponent<Image>();
        outro = new GameObject().AddComponent<Image>();
        var uiScript = ui.AddComponent<UIScript>();
        uiScript.intro = intro;
        uiScript.outro = outro;
        uiScript.introDuration = 2;

        var manager = new GameObject().AddComponent<GameManager>();
        manager.humanGO = human;
        manager.spawnPoints = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            manager.spawnPoints[i] = new GameObject().transform;
            // i from 0 to 3 gives (-10,1,-10), (-10,1,10), (10,1,-10) and (10,1,10), each about
            // 14.2 from the origin and so inside the fence's overlap.
            manager.spawnPoints[i].position = new Vector3(i < 2 ? -10 : 10, 1, i % 2 == 0 ? -10 : 10);
        }
        manager.maxHumans = 3;
        manager.zombies = new[] { zombie };
        manager.amountLabel = amountLabel;
        manager.maxAmount = 10;

        var view = new GameObject();
        view.transform.position = new Vector3(0, 30, 0);
        camera = view.AddComponent<Camera>();
        camera.orthographicSize = 20;
        var cameraScript = view.AddComponent<CameraScript>();
        cameraScript.cam = camera;
        cameraScript.cameraHeight = 30;
        cameraScript.speed = 2;

        var arena = new GameObject();
        var fence = arena.AddComponent<Collider>();
        fence.isTrigger = true;
        // It overlaps any collider whose centre is closer than 20 plus that collider's radius, for
        // example 20.5 for a zombie. A zombie moved to x = 30 therefore leaves the overlap, and
        // both objects get OnTriggerExit.
        fence.radius = 20;
        arena.AddComponent<ArenaScript>();
    }

    /// <summary>What a screen would show after a frame.</summary>
    public static string Status()
    {
        // Invariant uses the invariant culture, so times print with a dot, as in "t=0.1
        // scene=Intro".
        var status = Invariant($"t={Time.time:0.0} scene={running}");
        if (running != "ZombieMain")
            return status;
        var at = camera.transform.position;
        // A null humans list prints as 0. camera and the labels are set by the ZombieMain build,
        // which has run whenever running is ZombieMain.
        return status + Invariant($" zombies={amountLabel.text} humans={GameManager.humans?.Count ?? 0} camera=({at.x:0.0}, {at.z:0.0}) size={camera.orthographicSize:0.0} intro={intro.gameObject.activeSelf} outro={outro.gameObject.activeSelf} gameOver={GameManager.gameOver}");
    }
}
