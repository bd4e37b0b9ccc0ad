namespace Rage.ConsoleCommands
{
    /// <summary>
    /// This is a plain data holder for one auto-completion entry. All three properties are freely
    /// settable after construction.
    /// </summary>
    public sealed class AutoCompleteOption
    {
        #region Properties

        public string Description { get; set; }

        public string Text { get; set; }

        public string Value { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new auto complete option.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="text">The text.</param>
        /// <param name="description">The description.</param>
        public AutoCompleteOption(string value, string text, string description)
        {
            // The values are stored as given, with no null or empty check, so any of the three may
            // be null.
            Value = value;
            Text = text;
            Description = description;
        }

        #endregion
    }
}
