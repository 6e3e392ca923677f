/*
 * Builds an arrow, an enemy that throws it, a player and a block zone, puts copies of the player,
 * zone and enemy into the scene with Object.Instantiate, then steps the scene at 50 frames per
 * second, with mouse clicks fed in at chosen times. Main plays fifteen seconds, taking click times
 * from the arguments, and prints the player's hp, or 0 if no player is left, and the time scale.
 */
using System.Linq;
using UnityEngine;

// The host's part: builds the scene, then steps its frames.
public static class Game
{
    public static void Load()
    {
        Scene.Clear();
        var arrow = new GameObject("Arrow");
        arrow.AddComponent<Rigidbody2D>(); arrow.AddComponent<Collider2D>(); arrow.AddComponent<Arrow>().speed = -11;
        var enemy = new GameObject("Enemy");
        enemy.AddComponent<Collider2D>().offset = new Vector2(1.5f, 0);
        var thrower = enemy.AddComponent<Enemy>();
        (thrower.Projectile, thrower.ProjectileSpawn, thrower.EnemySpawn) = (arrow, enemy.transform, enemy);
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody2D>(); player.AddComponent<Collider2D>(); player.AddComponent<Animator>();
        player.AddComponent<AudioSource>().clip = "swing"; player.AddComponent<AudioSource>().clip = "death cry";
        player.AddComponent<PlayerControl>();
        var zone = new GameObject("BlockZone");
        zone.AddComponent<Collider2D>(); zone.AddComponent<BlockZone>();
        foreach (var (g, x) in new[] { (player, -12), (zone, -9), (enemy, -1) }) Object.Instantiate(g, new Vector3(x, -6, 0), default);
    }

    public static void Play(float seconds, params float[] clicks)
    {
        // A click at c seconds fires on frame round(c × 50), so 0.5 gives frame 25. Input.click is
        // reset on every frame, so a click lasts one frame only. 6.04 seconds runs frames 1 to
        // 302.
        for (var frame = 1; frame <= seconds * 50 + 0.5; frame++) { Input.click = clicks.Any(c => (int)(c * 50 + 0.5) == frame); Scene.Step(0.02f); }
    }

    public static void Main(string[] args)
    {
        Load();
        Play(15, args.Select(float.Parse).ToArray());
        System.Console.WriteLine($"hp {Object.FindObjectOfType<PlayerControl>()?.hp ?? 0}, time scale {Time.timeScale}");
    }
}
