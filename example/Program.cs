/*
 * Runs a death reaction and an enabled ragdoll on two stub enemies, one and three nodes from a
 * player, then prints each end time and body velocity.
 */
using LevelGeneration;
using RagdollMultiplier;
using UnityEngine;

new Loader().Load();
// The seed comes from the first argument, which must parse as an integer.
Builder.SetSessionIDSeed(int.Parse(args[0]));
// The stub reaction copies this time into its end time, so a printed 100 means no delay was added.
Clock.Time = 100f;
foreach ((uint id, int distance) in new[] { (20u, 1), (30u, 3) })
{
    EnemyAgent enemy = new() { EnemyDataID = id };
    enemy.CourseNode.m_playerCoverage.DistanceToClosestPlayer = distance;
    var bodies = enemy.RagdollInstance.AddComponent<EnemyRagdollRef>().m_rigidBodyLookup;
    foreach (string part in new[] { "Head", "Chest", "Hips" })
        bodies[part] = new Rigidbody { velocity = new Vector3(1f, 2f, 3f) };
    ES_Hitreact hitreact = new() { m_enemyAgent = enemy };
    hitreact.DoHitReact(ES_HitreactType.Death);
    new EnemyRagdollBodyController { m_owner = enemy }.SetRagdollEnabled(true);
    await Task.Delay(200);
    Console.WriteLine($"Enemy {id}, {distance} nodes from a player: death reaction ends at {hitreact.m_endTime}");
    foreach ((string part, Rigidbody body) in bodies)
        Console.WriteLine($"  {part} velocity {body.velocity}");
}
