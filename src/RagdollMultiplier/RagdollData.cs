/*
 * Holds the mod's settings, loaded through PersistentData with the constructor's defaults, plus
 * two values the velocity patch keeps between calls: the current multiplier and how many
 * rigidbodies have used it.
 */
using GTFO.API.Utilities;
using GTFO.API;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace RagdollMultiplier
{
    public class RagdollData : PersistentData<RagdollData>
    {
        [JsonIgnore]
        public float CurrentVelocityRoll {  get; set; }
        [JsonIgnore]
        public float VelocityRollUsedCount { get; set; }

        /// <summary>
        /// Rerolling happens when the count exceeds 12, so each roll applies to 13 rigidbodies.
        /// </summary>
        public const int VELOCITY_REROLL_FREQUENCY = 12;

        /// <summary>
        /// Enemy data IDs that both patches skip.
        /// </summary>
        public List<uint> RagdollIgnoreIDs { get; set; }

        /// <summary>
        /// Death delay is in seconds: a random point in [min, max] added to Clock.Time.
        /// </summary>
        public float MinDeathDelay { get; set; }

        public float MaxDeathDelay { get; set; }

        public float MinVelocityMultiplier { get; set; }

        public float MaxVelocityMultiplier {  get; set; }

        public RagdollData()
        {
            this.RagdollIgnoreIDs = new List<uint>();
            this.MinDeathDelay = 0f;
            this.MaxDeathDelay = 0.25f;
            this.MinVelocityMultiplier = 2f;
            this.MaxVelocityMultiplier = 5f;
        }
    }
}
