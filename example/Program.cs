// Plays the engine's part for the first level: builds its objects as the scene would, then runs
// one fixed step for each word on the command line (left, right, jump, stop).
using UnityEngine;
using UnityEngine.SceneManagement;

// The GameMaster is built first and stands first in the level array, so it gets each message
// before the other objects.
GameObject master = new GameObject("GameMaster");
GameMaster gameMaster = master.AddComponent<GameMaster>();

GameObject ground = new GameObject("Ground");
// A box 100 wide and 1 tall centred at y -1 touches the player's default 1-by-1 box at the origin
// from the start: their centres are 1 apart, which equals half their summed heights.
Collider2D groundCollider = ground.AddComponent<Collider2D>();
groundCollider.size = new Vector2(100f, 1f);
ground.GetComponent<Transform>().position = new Vector3(0f, -1f, 0f);

GameObject player = new GameObject("Player");
Transform playerTransform = player.GetComponent<Transform>();
Rigidbody2D body = player.AddComponent<Rigidbody2D>();
Collider2D playerCollider = player.AddComponent<Collider2D>();
Animator animator = player.AddComponent<Animator>();
// Components get a message in the order they were added, so this sound list receives Awake before
// PlayerMovement does.
player.AddComponent<SoundScript>().audioClips = new[] { new Sound { name = "Jump", clip = new AudioClip(), volume = 1f } };
PlayerMovement movement = player.AddComponent<PlayerMovement>();
movement.Speed = 10f;
movement.JumpForce = 10f;
movement.TimeBtwJumps = 0.03f;
movement.Airjumps = 1;
movement.Rb = body;
movement.Tr = playerTransform;
movement.PlayerCollider = playerCollider;
movement.GroundCollider = groundCollider;
movement.PlayerAnimator = animator;
JumpController jumps = player.AddComponent<JumpController>();
jumps.Player = body;
jumps.Feet = playerCollider;
jumps.Ground = groundCollider;
jumps.Ani = animator;

GameObject camera = new GameObject("Main Camera");
CameraMovement follow = camera.AddComponent<CameraMovement>();
follow.Player = playerTransform;
follow.Camera = camera.GetComponent<Transform>();

GameObject banana = new GameObject("Banana");
// With both boxes 1 wide, the player reaches the banana once its x is at least 0.5; at speed 10
// and 0.02 s a step, three right steps bring it to 0.6.
banana.GetComponent<Transform>().position = new Vector3(1.5f, 0f, 0f);
BananaManager bananaManager = banana.AddComponent<BananaManager>();
bananaManager.Master = gameMaster;
bananaManager.Banana = banana.AddComponent<Collider2D>();
bananaManager.Player = playerCollider;

GameObject deathCheck = new GameObject("DeathCheck");
RestartLevel restart = deathCheck.AddComponent<RestartLevel>();
restart.Player = playerTransform;
restart.PlayerCollider1 = playerCollider;
restart.Master = gameMaster;

GameObject[] level = { master, ground, player, camera, banana, deathCheck };
// No scene has been loaded yet, so this is the default index 0; the loop ends as soon as any
// script loads another.
int scene = SceneManager.GetActiveScene().buildIndex;
Send("Awake");
Send("Start");
for (int step = 0; step < args.Length && SceneManager.GetActiveScene().buildIndex == scene; step++)
{
    string word = args[step];
    Input.Values["Jump"] = word == "jump" ? 1f : 0f;
    // A jump step keeps the previous horizontal input, so the player can jump while running; any
    // word other than left, right or jump sets it to 0.
    if (word != "jump")
    {
        Input.Values["Horizontal"] = word == "left" ? -1f : word == "right" ? 1f : 0f;
    }
    Send("FixedUpdate");
    Vector3 p = playerTransform.position;
    // The body only stores velocity, so the host moves the player by velocity times the 0.02 s
    // step, after FixedUpdate and before Update: 10 a second moves it 0.2.
    p = playerTransform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
    Send("Update");
    Vector3 c = follow.Camera.position;
    System.Console.WriteLine($"{step + 1} {word}: player ({p.x:0.00}, {p.y:0.00}) velocity ({body.velocity.x:0.00}, {body.velocity.y:0.00}) State {animator.GetInteger("State")} JumpState {animator.GetInteger("JumpState")} camera ({c.x:0.00}, {c.y:0.00}, {c.z:0.00}) scene {SceneManager.GetActiveScene().buildIndex}");
}

/// <summary>
/// Calls a message on every object of the level, in the order they were built.
/// </summary>
void Send(string message)
{
    // Walks the level array rather than the scene's object list, so an object keeps getting
    // messages even after a scene load has emptied that list.
    foreach (GameObject obj in level)
    {
        obj.SendMessage(message);
    }
}
