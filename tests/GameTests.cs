/*
 * Checks the example scene by sending console output into a log, playing frames, and then matching
 * log lines and component state. The tests cover the enemy's aimed, spinning arrows, a click that
 * swings while an arrow is blocked and the enemy is destroyed, and a third hit that kills the
 * player and then brings the time scale to zero.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    System.IO.StringWriter log = new();
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts from a fresh Load and an empty
    /// log.
    /// </summary>
    public GameTests() { System.Console.SetOut(log); Game.Load(); }

    [Fact]
    public void EnemyThrowsAimedSpinningArrows()
    {
        Object.FindObjectOfType<Enemy>().transform.position = new Vector3(5, 0, 0);
        Game.Play(6.04f);
        var arrow = Object.FindObjectOfType<Arrow>().transform;
        Assert.Equal(new Vector2(-11, -6), arrow.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(-12, arrow.rotation.eulerAngles.z);
        Assert.Contains("6.02s Arrow appears at (5.0, 0.0)\n6.04s Arrow is destroyed", $"{log}");
    }

    [Fact]
    public void ClickSwingsAndSendsBlockedArrowToEnemy()
    {
        Game.Play(6.1f, 0.5f, 3.7f);
        Assert.Contains("0.50s Player Attack True\n0.50s Player plays swing\n0.78s Player Attack False\n3.02s Arrow appears", $"{log}");
        Assert.Contains("Enemy is destroyed", $"{log}");
        var enemy = Object.FindObjectOfType<Enemy>().transform.position;
        Assert.True(enemy.x is >= -4 and <= 3 && enemy.y is >= -10 and <= -3);
        Assert.Equal(2, Object.FindObjectOfType<PlayerControl>().hp);
        Game.Play(3);
        Assert.Contains($"Arrow appears at {enemy}", $"{log}");
    }

    [Fact]
    public void ThirdHitKillsPlayerAndFreezesGame()
    {
        Game.Play(4);
        Assert.Equal(1, Object.FindObjectOfType<PlayerControl>().hp);
        Game.Play(7.9f);
        Assert.Contains("9.94s Player Dead True\n9.94s Player plays death cry\n9.94s Arrow is destroyed", $"{log}");
        Assert.Equal(1, Time.timeScale);
        Game.Play(0.1f);
        Assert.Equal(0, Time.timeScale); Assert.Null(Object.FindObjectOfType<PlayerControl>());
    }
}
