// Stand-in for the GTFO game.
using System.Runtime.CompilerServices;
using Agents;
using UnityEngine;

namespace LevelGeneration
{
    public record SeedRandom(int Seed);

    public static class Builder
    {
        public static SeedRandom SessionSeedRandom;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSessionIDSeed(int seed)
        {
            SessionSeedRandom = new SeedRandom(seed);
        }
    }
}

namespace Agents
{
    public class Agent
    {
        public AIG_CourseNode CourseNode = new();
    }
}

public class AIG_CourseNode
{
    public AIG_CourseNodePlayerCoverage m_playerCoverage = new();
}

public class AIG_CourseNodePlayerCoverage
{
    public int DistanceToClosestPlayer;

    public int GetNodeDistanceToClosestPlayer_Unblocked() => DistanceToClosestPlayer;
}

public class EnemyAgent : Agent
{
    public uint EnemyDataID;
    public GameObject RagdollInstance = new();
}

public class EnemyRagdollRef
{
    public Dictionary<string, Rigidbody> m_rigidBodyLookup = new();
}

public class EnemyRagdollBodyController
{
    public EnemyAgent m_owner;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetRagdollEnabled(bool enabled)
    {
    }
}

public enum ES_HitreactType
{
    Light,
    Death
}

public class ES_Hitreact
{
    public EnemyAgent m_enemyAgent;
    public float m_endTime;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoHitReact(ES_HitreactType reactionType)
    {
        m_endTime = Clock.Time;
    }
}

public static class Clock
{
    public static float Time;
}
