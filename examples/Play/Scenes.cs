/*
 * Builds each scene's objects when the scene manager reports a load, after the scene manager has
 * already cleared the previous scene's objects. The title gets only the start script. Any scene
 * whose name begins with Level gets the same layout: camera, bloom volume, pause markers, ground,
 * trigger zones, player, arrow and robber, wired together by field assignments. Other names, such
 * as Credits, build nothing. Trigger lets the host make a zone touch an object.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;

// the host's part: each scene's objects, as the scene files would hold them
public static class Scenes
{
    public static void Build(Scene scene)
    {
        if (scene.name == "Title")
            new GameObject("title").AddComponent<startGame>();
        else if (scene.name.StartsWith("Level"))
            BuildLevel();
    }

    static void BuildLevel()
    {
        Make("camera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
        // Bloom rests at intensity 9. The tests expect 10 while time is stopped and 9 again once
        // it runs.
        Make("postVolume", "postVol").AddComponent<PostProcessVolume>().profile.settings.Add(new Bloom { intensity = { value = 9 } });
        GameObject paused = Make("paused"), unpaused = Make("unpaused");
        paused.SetActive(false);
        GameObject ground = Make("ground");
        ground.layer = 8;
        ground.AddComponent<Collider2D>();
        // Each zone is named and tagged with its own name. Left on layer 0, the zones fall outside
        // the ground mask, so only the ground counts as footing.
        foreach (string trigger in new[] { "moveRight", "moveLeft", "moveUp", "moveGoal", "helicopter", "death" })
            Make(trigger, trigger).AddComponent<Collider2D>();

        // the ground box lies under the feet: one unit below the object
        GameObject player = Make("player", "Player", 0, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.isGroundedChecker = movement.target = player.transform;
        movement.jumpBoxOffset = new Vector3(0, 1);
        // The box is half a unit tall. Standing at y 1, it finds the ground at y 0. At y 3, its
        // centre is two units above the ground and the player is airborne.
        movement.jumpBoxSize = new Vector2(100, 0.5f);
        movement.groundLayer = new LayerMask { value = 1 << ground.layer };
        movement.paused = paused;
        movement.unpaused = unpaused;
        GameObject arrow = Make("arrow");
        // Zero scale keeps the arrow invisible until a slowdown grows it.
        arrow.transform.localScale = new Vector3(0, 0);
        arrow.AddComponent<pointAtMouse>().target = player.transform;

        GameObject robber = Make("robber", "Untagged", 10, 1);
        robber.AddComponent<Rigidbody2D>();
        robberScript script = robber.AddComponent<robberScript>();
        script.isGroundedChecker = robber.transform;
        script.jumpBoxOffset = movement.jumpBoxOffset;
        script.jumpBoxSize = movement.jumpBoxSize;
        script.groundLayer = movement.groundLayer;
        script.victoryTar = Hidden("victoryTar");
        script.victoryText = Hidden("victoryText");
        script.loseTar = Hidden("loseTar");
        script.loseText = Hidden("loseText");
    }

    // the trigger zone of that name reaches the object
    public static void Trigger(GameObject gameObject, string trigger) =>
        gameObject.SendMessage("OnTriggerEnter2D", GameObject.Find(trigger).GetComponent<Collider2D>());

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static GameObject Hidden(string name)
    {
        GameObject gameObject = Make(name);
        gameObject.SetActive(false);
        return gameObject;
    }
}
