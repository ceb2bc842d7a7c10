using System;
using System.Linq;
using HarmonyLib;
using UnityEngine;
using System.Threading.Tasks;
using LevelGeneration;
using Agents;

namespace RagdollMultiplier
{
    public static class RagdollPatches
    {
        /// <summary>
        /// Null until SetSessionIDSeed has run; both patches draw from this one sequence, so the
        /// order of kills shapes every later roll.
        /// </summary>
        static System.Random currentRandom;


        [HarmonyPatch(typeof(Builder), "SetSessionIDSeed")]
        [HarmonyPostfix]
        [HarmonyWrapSafe]
        public static void SeedRandom()
        {
            // Seed our random on the session seed so that we get a predictable random sequence every level:

            currentRandom = new System.Random(Builder.SessionSeedRandom.Seed);
        }

        [HarmonyPatch(typeof(EnemyRagdollBodyController), nameof(EnemyRagdollBodyController.SetRagdollEnabled))]
        [HarmonyPostfix]
        private static void OnEnemyRagdollEnabled(EnemyRagdollBodyController __instance, bool enabled)
        {
            // We only care when it's enabled.
            if (!enabled)
                return;

            // Check the threshold for our distance to the player.
            if (__instance.m_owner.CourseNode.m_playerCoverage.GetNodeDistanceToClosestPlayer_Unblocked() > 2)
                return;

            // Don't change the velocity of child entities.
            if (RagdollData.CurrentData.RagdollIgnoreIDs.Contains(__instance.m_owner.EnemyDataID))
                return;

            // Not awaited, so the postfix returns at once and the scaling happens after the delay.
            MultiplyEnemyRagdollVelocityAsync(__instance);
        }

        private static async void MultiplyEnemyRagdollVelocityAsync(EnemyRagdollBodyController ragdollController)
        {
            // Wait for 40 ms just to ensure we don't mess with the ragdoll not being set up correctly:
            await Task.Delay(40);

            // Iterate over each body part of the enemy.
            foreach (Rigidbody rb in ragdollController.m_owner.RagdollInstance.GetComponent<EnemyRagdollRef>().m_rigidBodyLookup.Values)
            {
                MultiplyEnemyRigidbodyVelocity(rb);
            }
        }

        private static void MultiplyEnemyRigidbodyVelocity(Rigidbody rb)
        {
            // A fresh roll happens on first use and after 13 uses: the count restarts at 0, then
            // rises once per rigidbody until it exceeds 12.
            if (RagdollData.CurrentData.VelocityRollUsedCount == 0 || RagdollData.CurrentData.VelocityRollUsedCount > RagdollData.VELOCITY_REROLL_FREQUENCY)
            {
                // NextDouble gives [0,1), so with the defaults 2 and 5 a draw of 0.5 yields a 3.5
                // multiplier.
                float currentRoll = Mathf.Lerp(RagdollData.CurrentData.MinVelocityMultiplier, RagdollData.CurrentData.MaxVelocityMultiplier, (float)currentRandom.NextDouble());
                RagdollData.CurrentData.CurrentVelocityRoll = currentRoll;
                RagdollData.CurrentData.VelocityRollUsedCount = 0;
            }

            // Scaling the vector keeps its direction and multiplies its speed.
            rb.velocity *= RagdollData.CurrentData.CurrentVelocityRoll;
            RagdollData.CurrentData.VelocityRollUsedCount++;
        }

        [HarmonyPatch(typeof(ES_Hitreact), nameof(ES_Hitreact.DoHitReact))]
        [HarmonyPostfix]
        private static void OnEnemyHitReact(ES_Hitreact __instance, ES_HitreactType reactionType)
        {
            // We only care about "Death" reactions.
            if (reactionType != ES_HitreactType.Death)
                return;

            // Check the threshold for our distance to the player.
            if (__instance.m_enemyAgent.CourseNode.m_playerCoverage.GetNodeDistanceToClosestPlayer_Unblocked() > 2)
                return;

            // Don't change the velocity of child entities.
            if (RagdollData.CurrentData.RagdollIgnoreIDs.Contains(__instance.m_enemyAgent.EnemyDataID))
                return;

            // Roll the random delay, and add it onto the end time.
            float currentRoll = Mathf.Lerp(RagdollData.CurrentData.MinDeathDelay, RagdollData.CurrentData.MaxDeathDelay, (float)currentRandom.NextDouble());
            // Replaces the end time with now plus the roll, so with the defaults the reaction ends
            // 0 to 0.25 seconds from now.
            __instance.m_endTime = Clock.Time + currentRoll;
        }
    }
}
