/*
 * Builds small scenes of a player, ground, camera, hazards, a pickup, sounds and menu screens,
 * sends them engine messages by name, and checks velocity, animator integers, rotation, camera
 * position, sound, quit requests and the active scene. Loading a scene empties the list that
 * GameObject.Find searches, so a reload shows up as a named object gone while the index stays 3,
 * and a move to the next level as index 4.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

// The stand-in engine's scene, input and application are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in an empty scene 3 and builds what a level's, the menu's or the end's scene would hold.
/// </summary>
public class SceneTests
{
    private readonly GameMaster master;

    public SceneTests()
    {
        // Loading empties the shared object list and clearing the input map drops axes an earlier
        // test set, so each test starts on its own.
        SceneManager.LoadScene(3);
        Input.Values.Clear();
        master = new GameObject("GameMaster").AddComponent<GameMaster>();
    }

    /// <summary>
    /// Two such default 1-by-1 boxes touch when both of their coordinates differ by at most 1.
    /// </summary>
    private static Collider2D ColliderAt(string name, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.GetComponent<Transform>().position = new Vector3(x, y, 0f);
        return obj.AddComponent<Collider2D>();
    }

    /// <summary>
    /// A player standing on the ground, wired as the inspector would, after Awake.
    /// </summary>
    private static PlayerMovement Player()
    {
        GameObject player = new GameObject("Player");
        player.AddComponent<SoundScript>().audioClips = new[] { new Sound { name = "Jump" } };
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.Speed = 5f;
        movement.JumpForce = 10f;
        movement.TimeBtwJumps = 0.03f;
        movement.Airjumps = 1;
        movement.Rb = player.AddComponent<Rigidbody2D>();
        movement.Tr = player.GetComponent<Transform>();
        movement.PlayerCollider = player.AddComponent<Collider2D>();
        // The ground at y -1 is exactly 1 below the player at the origin, so the player starts out
        // touching it.
        movement.GroundCollider = ColliderAt("Ground", 0f, -1f);
        movement.PlayerAnimator = player.AddComponent<Animator>();
        JumpController jumps = player.AddComponent<JumpController>();
        jumps.Player = movement.Rb;
        jumps.Feet = movement.PlayerCollider;
        jumps.Ground = movement.GroundCollider;
        jumps.Ani = movement.PlayerAnimator;
        player.SendMessage("Awake");
        return movement;
    }

    [Fact]
    public void RunningSetsSpeedAndStateAndTurnsOnlyOnAChangeOfDirection()
    {
        PlayerMovement player = Player();
        Input.Values["Horizontal"] = -1f;
        player.gameObject.SendMessage("FixedUpdate");
        // Speed 5 times the axis -1 gives -5; turning left rotates the transform by 180 degrees
        // about y, and holding the same direction turns no further.
        Assert.Equal(-5f, player.Rb.velocity.x);
        Assert.Equal(1, player.PlayerAnimator.GetInteger("State"));
        Assert.Equal(180f, player.Tr.eulerAngles.y);
        player.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(180f, player.Tr.eulerAngles.y);
        Input.Values["Horizontal"] = 1f;
        player.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(5f, player.Rb.velocity.x);
        // Rotate adds to eulerAngles without wrapping, so the turn back to the right reaches 360
        // rather than 0.
        Assert.Equal(360f, player.Tr.eulerAngles.y);
        Input.Values["Horizontal"] = 0f;
        player.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(0f, player.Rb.velocity.x);
        Assert.Equal(0, player.PlayerAnimator.GetInteger("State"));
        Assert.Equal(360f, player.Tr.eulerAngles.y);
    }

    [Fact]
    public void JumpsFromTheGroundThenAirJumpsUntilNoneAreLeft()
    {
        PlayerMovement player = Player();
        player.Airjumps = 2;
        Input.Values["Jump"] = 1f;
        player.gameObject.SendMessage("FixedUpdate");
        player.gameObject.SendMessage("FixedUpdate");
        // With the jump held on the ground, the first two steps don't jump yet.
        Assert.Equal(0f, player.Rb.velocity.y);
        player.gameObject.SendMessage("FixedUpdate");
        // The third step adds JumpForce 10 through AddForce, sets State 2 and starts the Jump
        // sound.
        Assert.Equal(10f, player.Rb.velocity.y);
        Assert.Equal(2, player.PlayerAnimator.GetInteger("State"));
        Assert.True(player.GetComponent<SoundScript>().audioClips[0].source.isPlaying);
        player.gameObject.SendMessage("FixedUpdate");
        // Still held and still touching the ground, the player gets no second impulse.
        Assert.Equal(10f, player.Rb.velocity.y);
        // At y 5 the player is 6 above the ground, out of touch, and falling at 3.
        player.Tr.position = new Vector3(0f, 5f, 0f);
        player.Rb.velocity = new Vector2(0f, -3f);
        player.gameObject.SendMessage("FixedUpdate");
        // The air jump yields 10, not -3 + 10 = 7, so the fall speed doesn't carry into it; State
        // becomes 3.
        Assert.Equal(10f, player.Rb.velocity.y);
        Assert.Equal(3, player.PlayerAnimator.GetInteger("State"));
        player.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(10f, player.Rb.velocity.y);
        player.gameObject.SendMessage("FixedUpdate");
        // A later held step makes the second air jump, 10 + 10 = 20; with both of the 2 air jumps
        // used, two more steps add nothing.
        Assert.Equal(20f, player.Rb.velocity.y);
        player.gameObject.SendMessage("FixedUpdate");
        player.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(20f, player.Rb.velocity.y);
    }

    [Fact]
    public void JumpPadLaunchesThePlayerOnceASecond()
    {
        PlayerMovement player = Player();
        JumpPad pad = ColliderAt("Pad", 0.5f, 0f).gameObject.AddComponent<JumpPad>();
        pad.JumpForce = 15f;
        void Steps(int count)
        {
            for (int step = 0; step < count; step++)
            {
                pad.gameObject.SendMessage("FixedUpdate");
            }
        }
        // Only the pad gets FixedUpdate, so the player's speed changes only by launches of 15: one
        // by step 55 (1.1 s), no other by step 95 (1.9 s), a second by step 115 (2.3 s).
        Steps(55);
        Assert.Equal(15f, player.Rb.velocity.y);
        Steps(40);
        Assert.Equal(15f, player.Rb.velocity.y);
        Steps(20);
        Assert.Equal(30f, player.Rb.velocity.y);
    }

    [Fact]
    public void JumpStateFollowsTheVerticalSpeedAndEndJumpResets()
    {
        PlayerMovement player = Player();
        Animator animator = player.PlayerAnimator;
        player.Rb.velocity = new Vector2(0f, 5f);
        player.gameObject.SendMessage("Update");
        // With State still 0, Update leaves JumpState at 0 even while rising.
        Assert.Equal(0, animator.GetInteger("JumpState"));
        animator.SetInteger("State", 2);
        // Height 0 keeps the player touching the ground and height 3 does not: rising on the
        // ground gives 1, falling in the air 3, standing still on the ground 4, and a small upward
        // speed of 0.05 in the air 2.
        foreach ((float speed, float height, int state) in new[] { (5f, 0f, 1), (-5f, 3f, 3), (0f, 0f, 4), (0.05f, 3f, 2) })
        {
            player.Rb.velocity = new Vector2(0f, speed);
            player.Tr.position = new Vector3(0f, height, 0f);
            player.gameObject.SendMessage("Update");
            Assert.Equal(state, animator.GetInteger("JumpState"));
        }
        player.gameObject.SendMessage("EndJump");
        Assert.Equal(0, animator.GetInteger("State"));
        Assert.Equal(1, animator.GetInteger("JumpState"));
    }

    [Fact]
    public void CameraFollowsThePlayer()
    {
        PlayerMovement player = Player();
        player.Tr.position = new Vector3(3f, 4f, 0f);
        CameraMovement camera = new GameObject("Main Camera").AddComponent<CameraMovement>();
        camera.Player = player.Tr;
        camera.Camera = camera.GetComponent<Transform>();
        camera.gameObject.SendMessage("Update");
        // The camera takes the player's x and y and sits at z -10.
        Assert.Equal(new Vector3(3f, 4f, -10f), camera.Camera.position);
    }

    [Fact]
    public void FallingOrABossTriggerReloadsTheLevel()
    {
        PlayerMovement player = Player();
        RestartLevel restart = new GameObject("DeathCheck").AddComponent<RestartLevel>();
        restart.Player = player.Tr;
        restart.Master = master;
        restart.gameObject.SendMessage("FixedUpdate");
        restart.gameObject.SendMessage("OnTriggerEnter2D", ColliderAt("Wall", 0f, 0f));
        // Standing at the origin and touching an untagged collider both leave the scene as it was,
        // so DeathCheck is still found.
        Assert.NotNull(GameObject.Find("DeathCheck"));
        Collider2D boss = ColliderAt("Boss", 0f, 0f);
        boss.gameObject.tag = "BOSS";
        restart.gameObject.SendMessage("OnTriggerEnter2D", boss);
        // A collider tagged BOSS reloads, which empties the object list, so DeathCheck is no
        // longer found.
        Assert.Null(GameObject.Find("DeathCheck"));
        // A fresh DeathCheck marks the reloaded scene so the next reload shows as its removal;
        // messages still reach the old object that holds restart.
        new GameObject("DeathCheck");
        player.Tr.position = new Vector3(0f, -10.5f, 0f);
        restart.gameObject.SendMessage("FixedUpdate");
        Assert.Null(GameObject.Find("DeathCheck"));
        // Falling to y -10.5 reloads too, and a reload keeps the index at 3.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SpikesTouchingEitherPlayerColliderReloadTheLevel()
    {
        Spikes spikes = new GameObject("Spikes").AddComponent<Spikes>();
        spikes.master = master;
        spikes.Spike = ColliderAt("Spike", 5f, 0f);
        // The body box at 4.5 is 0.5 from the spike and touches it, while the feet at 0 are 5
        // away.
        spikes.Player = ColliderAt("Player", 4.5f, 0f);
        spikes.Player2 = ColliderAt("PlayerFeet", 0f, 0f);
        spikes.gameObject.SendMessage("FixedUpdate");
        Assert.Null(GameObject.Find("Spikes"));
        // Recreated so the second reload shows as its removal; now only the feet collider touches
        // the spike.
        new GameObject("Spikes");
        spikes.Player.GetComponent<Transform>().position = new Vector3(0f, 0f, 0f);
        spikes.Player2.GetComponent<Transform>().position = new Vector3(4.5f, 0f, 0f);
        spikes.gameObject.SendMessage("FixedUpdate");
        Assert.Null(GameObject.Find("Spikes"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ReachingTheBananaLoadsTheNextLevel()
    {
        BananaManager banana = new GameObject("Banana").AddComponent<BananaManager>();
        banana.Master = master;
        banana.Banana = ColliderAt("BananaCollider", 5f, 0f);
        banana.Player = ColliderAt("Player", 0f, 0f);
        banana.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        banana.Player.GetComponent<Transform>().position = new Vector3(4f, 0f, 0f);
        banana.gameObject.SendMessage("FixedUpdate");
        // At x 4 the player is exactly 1 from the banana, the edge of touching, and that is enough
        // to load index 4.
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SoundsPlayAndStopByNameAndAnUnknownNameDoesNothing()
    {
        GameObject obj = new GameObject("Sounds");
        AudioClip clip = new AudioClip();
        Sound[] sounds = { new Sound { name = "Hit", clip = clip, volume = 0.5f, loop = true }, new Sound { name = "Hit" }, new Sound { name = "Music" } };
        obj.AddComponent<SoundScript>().audioClips = sounds;
        obj.SendMessage("Awake");
        Assert.Same(clip, sounds[0].source.clip);
        Assert.Equal(0.5f, sounds[0].source.volume);
        Assert.True(sounds[0].source.loop);
        // Each sound gets its own source, copied from its clip, volume and loop, even the two that
        // share a name.
        Assert.Equal(3, sounds.Select(s => s.source).Distinct().Count());
        obj.SendMessage("PlaySound", "Nothing");
        Assert.DoesNotContain(sounds, s => s.source.isPlaying);
        // PlaySound and StopSound act on every sound with the given name, so both Hit entries
        // start and stop together.
        obj.SendMessage("PlaySound", "Hit");
        Assert.Equal(new[] { true, true, false }, sounds.Select(s => s.source.isPlaying));
        obj.SendMessage("StopSound", "Hit");
        Assert.DoesNotContain(sounds, s => s.source.isPlaying);
    }

    [Fact]
    public void MenuButtonsStartTheGameAndOpenTheChannel()
    {
        GameObject button = new GameObject("Button");
        button.AddComponent<ButtonFunctions>();
        button.SendMessage("SendToYt");
        // Only the address's prefix is checked.
        Assert.StartsWith("https://www.youtube.com/channel/", Application.OpenedURL);
        button.SendMessage("StartGame");
        // StartGame lands on index 4 from the scene 3 each test starts in.
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WelcomeScreenMovesOn()
    {
        new GameObject("Welcome").AddComponent<GameMasterWelcome>().gameObject.SendMessage("Next");
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void EndScreenPlaysTheVideoThenQuits()
    {
        GameObject end = new GameObject("End");
        GameMasterEnd master = end.AddComponent<GameMasterEnd>();
        master.Audio = end.AddComponent<AudioSource>();
        master.Video = end.AddComponent<VideoPlayer>();
        master.Audio.Play();
        // Playing the video stops the music but doesn't quit; only End asks to quit.
        end.SendMessage("PlayDetermination");
        Assert.False(master.Audio.isPlaying);
        Assert.True(master.Video.isPlaying);
        Assert.False(Application.QuitRequested);
        end.SendMessage("End");
        Assert.True(Application.QuitRequested);
    }
}
