    /// <summary>
    /// Gives null-safe existence checks, because extension calls are allowed on null references:
    /// null returns false, and otherwise IsValid decides.
    /// </summary>
    public static class EntityExtensions
    {
        public static bool Exists(this Rage.IHandleable handleable)
        {
            return handleable != null && handleable.IsValid();
        }

        public static bool Exists(this Rage.Fire fire)
        {
            return fire != null && fire.IsValid();
        }
    }
