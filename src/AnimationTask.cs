using System.Collections.Generic;
using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Represents a task (Let ped <see cref="Rage.Ped"/> play <see cref="Rage.AnimationDictionary"/>), or a "job" a <see cref="Rage.Ped"/> can be assigned.
    /// </summary>
    public sealed class AnimationTask : Task
    {
        /// <summary>
        /// Dictionary and animation name are fixed at creation, so every query targets the same
        /// clip.
        /// </summary>
        private readonly AnimationDictionary m_dictionary;
        private readonly string m_animation;

        /// <summary>
        /// Only created internally, with the ped already told to play the given animation.
        /// </summary>
        internal AnimationTask(Ped ped, AnimationDictionary dictionary, string animation)
            : base(ped, "TASK_PLAY_ANIM")
        {
            m_dictionary = dictionary;
            m_animation = animation;
        }

        //---------------------------------------------------------------------

        // Returns actual value the natives want
        private uint p => Ped?.Handle.Value ?? 0u;

        /// <summary>
        /// Dictionary of the played animation.
        /// </summary>
        public AnimationDictionary AnimationDictionary => m_dictionary;

        /// <summary>
        /// Name of the played animation.
        /// </summary>
        public string AnimationName => m_animation;

        /// <summary>
        /// Gets a value indicating whether this task (i.e animation) is still in progress.
        /// </summary>
        public bool IsPlaying => N.B("IS_ENTITY_PLAYING_ANIM",p, m_dictionary.Name, m_animation, 3);

        /// <summary>
        /// Gets the duration of the animation.
        /// </summary>
        /// <remarks>
        /// In cases of animations being looped, this returns the duration of a single round.
        /// </remarks>
        public float Length => N.F("GET_ANIM_DURATION", m_dictionary.Name, m_animation);

        /// <summary>
        /// Gets or sets the animation's progress ratio, on a scale of 0.0 (start) to 1.0 (end).
        /// </summary>
        /// <remarks>
        /// Looping animations will loop to 0.0 once they hit 1.0.
        /// In cases of animations being looped, values > 1.0 are allowed.
        /// </remarks>
        public float CurrentTimeRatio
        {
            get
            {
                // Returns a 0.0 to 1.0 ratio, not seconds; CurrentTime converts it.
                return N.F("GET_ENTITY_ANIM_CURRENT_TIME",p, m_dictionary.Name, m_animation);
            }
            set
            {
                // Values are passed unchecked, so clamping is left to the game.
                N.Do("SET_ENTITY_ANIM_CURRENT_TIME",p, m_dictionary.Name, m_animation, value);
            }
        }

        /// <summary>
        /// Gets or sets the animation's remaining time ratio.
        /// </summary>
        /// <remarks>
        /// Predictable inverse of <see cref="CurrentTimeRatio"/>.
        /// </remarks>
        public float RemainingTimeRatio
        {
            get
            {
                // For a looped ratio above 1.0 this goes negative, for example 1.25 gives -0.25.
                return 1 - CurrentTimeRatio;
            }
            set
            {
                // Writes through CurrentTimeRatio, so setting 0.25 seeks to ratio 0.75.
                CurrentTimeRatio = 1 - value;
            }
        }

        /// <summary>
        /// Gets or sets how long the animation has been playing for (seconds).
        /// </summary>
        public float CurrentTime
        {
            get
            {
                // Seconds from ratio times duration, for example 0.5 of a 4 second clip gives 2
                // seconds.
                return CurrentTimeRatio * Length;
            }
            set
            {
                // Read once so the check and the division use the same duration.
                float length = Length;
                // A zero length, such as when the clip is not loaded, would divide by zero, so the
                // write is skipped silently.
                if (length > 0f) CurrentTimeRatio = value / length;
            }
        }

        /// <summary>
        /// Sets the playback rate of the animation.
        /// </summary>
        public float PlayRate
        {
            set
            {
                // The speed is write-only here because no getter is exposed.
                N.Do("SET_ENTITY_ANIM_SPEED",p, m_dictionary.Name, m_animation, value);
            }
        }
    }
}
