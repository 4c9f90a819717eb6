/*
 * This is a plain data holder for one achievement's ID, name, description, unlock and reveal
 * flags, and step progress. Its ToString formats every field on one line for debugging.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Represents an achievement.
    /// </summary>
    public class Achievement
    {

        /// <summary>
        /// Strings start empty and the flags and steps start at false and zero; callers set the
        /// public fields directly.
        /// </summary>
        public Achievement()
        {
        }

        /// <summary>
        /// Gets the achievement's ID.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id = string.Empty;
  
        /// <summary>
        /// True if the achievement has been unlocked.
        /// </summary>
        public bool IsUnlocked;

        /// <summary>
        /// True if the achievement is incremental.
        /// </summary>
        public bool IsIncremental;

        /// <summary>
        /// True if the achievement has been revealed (that is, if it is visible in the UI).
        /// </summary>
        public bool IsRevealed;

        public string Description = string.Empty;

        public string Name = string.Empty;

        public int CurrentSteps;

        public int TotalSteps;

        /// <summary>
        /// Returns debug information about this achievement.
        /// </summary>
        public override string ToString()
        {
            // The type prints INCREMENTAL or STANDARD depending on IsIncremental, and steps print
            // as current over total, for example steps=2/5, whatever the type.
            return string.Format("[Achievement] id={0}, name={1}, desc={2}, type={3},  revealed={4}, unlocked={5}, steps={6}/{7}",
                Id, Name, Description, IsIncremental ? "INCREMENTAL" : "STANDARD",
                IsRevealed, IsUnlocked, CurrentSteps, TotalSteps);
        }

    }

}
