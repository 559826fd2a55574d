/*
 * Drives a boss through its stages by sending the engine's messages by name, and checks which of
 * its named sounds are playing, the animator integers it sets, the fireballs it spawns and the
 * scene it loads. The constructor gives each stage 0.1 s, so a handful of FixedUpdate steps of
 * 0.02 s each carries the boss from one stage to the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each test starts in an empty scene 3 and builds what the boss scene would hold.
/// </summary>
public class BossTests
{
    private static readonly string[] BossSounds = { "BossTheme1", "BossTheme2", "BossDeath", "Attack11", "Attack12", "Attack13", "Attack14", "Attack21", "Attack22", "Attack23", "End" };
    private readonly BossScript boss;
    private readonly Animator animator;

    /// <summary>
    /// A boss wired as the inspector would, with each of its sounds, after Awake and Start.
    /// </summary>
    public BossTests()
    {
        SceneManager.LoadScene(3);
        GameObject obj = new GameObject("Boss");
        obj.AddComponent<SoundScript>().audioClips = BossSounds.Select(n => new Sound { name = n }).ToArray();
        boss = obj.AddComponent<BossScript>();
        boss.BossAnimator = animator = obj.AddComponent<Animator>();
        boss.gameMaster = obj.AddComponent<GameMaster>();
        boss.TimeStage1 = 0.1f;
        boss.TimeStage2 = 0.1f;
        obj.SendMessage("Awake");
        obj.SendMessage("Start");
    }

    private bool[] Playing(params string[] names)
    {
        // Reads the source SoundScript gave each sound in Awake; Single throws on a name that is
        // missing from BossSounds or listed twice.
        return names.Select(n => boss.GetComponent<SoundScript>().audioClips.Single(s => s.name == n).source.isPlaying).ToArray();
    }

    private void NextStage()
    {
        // Six steps of 0.02 s make 0.12 s, more than the 0.1 s each stage is given.
        for (int step = 0; step < 6; step++)
        {
            boss.gameObject.SendMessage("FixedUpdate");
        }
    }

    [Fact]
    public void StagesChangeTheMusicAfterTheirTimes()
    {
        Assert.Equal(new[] { true, true, false }, Playing("BossTheme1", "Attack11", "BossTheme2"));
        boss.gameObject.SendMessage("FixedUpdate");
        // One step of 0.02 s is still inside the first stage, so its theme keeps playing.
        Assert.Equal(new[] { true, false }, Playing("BossTheme1", "BossTheme2"));
        NextStage();
        // Seven steps, 0.14 s, pass the first stage: its theme stops and the second one starts.
        Assert.Equal(new[] { false, true, false }, Playing("BossTheme1", "BossTheme2", "BossDeath"));
        NextStage();
        // After thirteen steps the second stage is over as well: both themes are off and BossDeath
        // plays.
        Assert.Equal(new[] { false, false, true }, Playing("BossTheme1", "BossTheme2", "BossDeath"));
    }

    [Fact]
    public void AttacksFollowTheStage()
    {
        // Starts at 0, outside 1 to 4, so the first attack may pick any direction; after that no
        // direction may come twice in a row.
        int last = 0;
        for (int attack = 0; attack < 200; attack++)
        {
            boss.gameObject.SendMessage("AttackStageAttack");
            int direction = animator.GetInteger("Direction");
            Assert.InRange(direction, 1, 4);
            Assert.NotEqual(last, direction);
            last = direction;
        }
        // After 200 attacks each of these three sounds is expected to be playing.
        Assert.All(Playing("Attack12", "Attack13", "Attack14"), Assert.True);
        boss.gameObject.SendMessage("ResetDirection");
        Assert.Equal(0, animator.GetInteger("Direction"));
        NextStage();
        for (int attack = 0; attack < 200; attack++)
        {
            boss.gameObject.SendMessage("AttackStageAttack");
            Assert.Contains(animator.GetInteger("Direction"), new[] { 5, 6 });
            Assert.InRange(animator.GetInteger("Attack22"), 0, 1);
        }
        Assert.All(Playing("Attack21", "Attack22", "Attack23"), Assert.True);
        NextStage();
        boss.gameObject.SendMessage("AttackStageAttack");
        Assert.Equal(1337, animator.GetInteger("Direction"));
        Assert.True(Playing("End")[0]);
    }

    [Fact]
    public void FireballsAppearAndGo()
    {
        // Instantiate copies the template's inactive flag and FindObjectOfType skips inactive
        // objects, so finding a FireBallScript below means the spawn made its copy active while
        // the template stays inactive.
        GameObject fireBall = new GameObject("FireBall");
        fireBall.AddComponent<FireBallScript>();
        fireBall.SetActive(false);
        boss.FireBall = fireBall;
        boss.Idle = new GameObject("Idle");
        boss.Idle.GetComponent<Transform>().position = new Vector3(1f, 2f, 0f);
        boss.offset = new Vector3(0.5f, -1f, 0f);
        boss.gameObject.SendMessage("SpawnFireball");
        FireBallScript spawned = Object.FindObjectOfType<FireBallScript>();
        Vector3 position = spawned.GetComponent<Transform>().position;
        // Only bounds are checked for this spawn, unlike the exact position of the line spawn
        // below.
        Assert.InRange(position.x, -3f, 7f);
        Assert.InRange(position.y, -0.5f, 4.5f);
        Assert.False(fireBall.activeSelf);
        spawned.gameObject.SendMessage("Kill");
        Assert.Null(Object.FindObjectOfType<FireBallScript>());
        boss.gameObject.SendMessage("SpawnFireballLine");
        // The line spawn lands on Idle plus offset: (1 + 0.5, 2 - 1, 0) = (1.5, 1, 0).
        Assert.Equal(new Vector3(1.5f, 1f, 0f), Object.FindObjectOfType<FireBallScript>().GetComponent<Transform>().position);
    }

    [Fact]
    public void KillingTheBossLoadsTheNextLevel()
    {
        boss.gameObject.SendMessage("BossHasBeenKilled");
        // One past the scene 3 the constructor loaded.
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }
}
