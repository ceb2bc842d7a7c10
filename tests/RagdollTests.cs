/*
 * Checks what the loader changes in the stub game, using xUnit. The static constructor sets up
 * state once, and every test shares it: an ignore list file, captured console output, the loaded
 * code, seed 1 and a clock of 10. Helpers build an enemy, run a hit reaction or enable its
 * ragdoll, and read back end times or velocity x values. These stay at 10 and 1 when nothing
 * changes them.
 */
using LevelGeneration;
using RagdollMultiplier;
using UnityEngine;
using Xunit;

public class RagdollTests
{
    private static readonly StringWriter s_log = new();

    static RagdollTests()
    {
        Directory.CreateDirectory("PersistentData");
        // The file is written before the loader runs, so ID 9 is already listed as ignored when
        // the data is first read.
        File.WriteAllText("PersistentData/RagdollData.json", "{\"RagdollIgnoreIDs\":[9]}");
        Console.SetOut(s_log);
        new Loader().Load();
        Builder.SetSessionIDSeed(1);
        // The stub reaction copies this value, so an end time above 10 is an added delay.
        Clock.Time = 10f;
    }

    private static EnemyAgent Enemy(uint id, int distance)
    {
        EnemyAgent enemy = new() { EnemyDataID = id };
        enemy.CourseNode.m_playerCoverage.DistanceToClosestPlayer = distance;
        return enemy;
    }

    private static float EndTime(uint id, int distance, ES_HitreactType reactionType = ES_HitreactType.Death)
    {
        ES_Hitreact hitreact = new() { m_enemyAgent = Enemy(id, distance) };
        hitreact.DoHitReact(reactionType);
        return hitreact.m_endTime;
    }

    private static float[] Fling(uint id, int distance, bool enabled)
    {
        EnemyAgent enemy = Enemy(id, distance);
        var lookup = enemy.RagdollInstance.AddComponent<EnemyRagdollRef>().m_rigidBodyLookup;
        for (int i = 0; i < 14; i++)
            lookup[i.ToString()] = new Rigidbody { velocity = new Vector3(1f, 0f, 0f) };
        new EnemyRagdollBodyController { m_owner = enemy }.SetRagdollEnabled(enabled);
        // Waits up to 3000 ms for the last body to change. In the cases meant to stay at 1, the
        // wait runs out and the values are read anyway.
        SpinWait.SpinUntil(() => lookup.Values.Last().velocity.x != 1f, 3000);
        return lookup.Values.Select(body => body.velocity.x).ToArray();
    }

    [Fact]
    public void LoadLogsBeforeAndAfterPatching()
    {
        Assert.Matches("Loading RagdollMultiplier\\s+.*Loaded RagdollMultiplier", s_log.ToString());
    }

    [Fact]
    public void SameSeedGivesSameRolls()
    {
        Builder.SetSessionIDSeed(7);
        float first = EndTime(1, 0);
        Builder.SetSessionIDSeed(7);
        Assert.Equal(first, EndTime(1, 0));
        Builder.SetSessionIDSeed(8);
        Assert.NotEqual(first, EndTime(1, 0));
    }

    [Fact]
    public void DeathIsDelayedWithinDefaultsForNearEnemiesNotIgnoredInTheFile()
    {
        Assert.InRange(EndTime(1, 2) - 10f, 1e-6f, 0.25f);
        // Distance 3, the ignored ID 9 and a Light reaction all keep the end time at exactly 10.
        Assert.Equal(new[] { 10f, 10f, 10f }, new[] { EndTime(1, 3), EndTime(9, 0), EndTime(1, 0, ES_HitreactType.Light) });
    }

    [Fact]
    public void RagdollIsFlungWithinDefaultsForNearEnemiesNotIgnoredInTheFile()
    {
        // The data is cached and shared across tests, so this count is zeroed before the checked
        // fling.
        RagdollData.CurrentData.VelocityRollUsedCount = 0;
        float[] factors = Fling(1, 2, true);
        Assert.InRange(factors[0], 2f, 5f);
        // Across the 14 bodies, exactly two distinct factors appear.
        Assert.Equal(2, factors.Distinct().Count());
        Assert.Equal(new[] { 1f }, Fling(1, 3, true).Concat(Fling(9, 0, true)).Concat(Fling(1, 0, false)).Distinct());
    }
}
