using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in engine's scene, input and sounds are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in an empty scene 3 and builds what the scene would hold.
/// </summary>
public class LevelTests
{
    private readonly GameMaster master;

    public LevelTests()
    {
        SceneManager.LoadScene(3);
        Input.Values.Clear();
        master = new GameObject("GameMaster").AddComponent<GameMaster>();
    }

    private static Collider2D ColliderAt(string name, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.GetComponent<Transform>().position = new Vector3(x, y, 0f);
        return obj.AddComponent<Collider2D>();
    }

    [Fact]
    public void SpikesTouchingEitherPlayerColliderReloadTheLevel()
    {
        Spikes spikes = new GameObject("Spikes").AddComponent<Spikes>();
        spikes.master = master;
        spikes.Spike = ColliderAt("Spike", 5f, 0f);
        spikes.Player = ColliderAt("Player", 0f, 0f);
        spikes.Player2 = ColliderAt("PlayerFeet", 4.5f, 0f);
        spikes.gameObject.SendMessage("FixedUpdate");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(GameObject.Find("Spikes"));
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
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }
}
