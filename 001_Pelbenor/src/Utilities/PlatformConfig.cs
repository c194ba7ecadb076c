namespace Pelbenor.Utilities
{
    /// <summary>
    /// ParentWindow is typed as object so shared code holds the native window without referencing
    /// platform types; it stays null until platform code sets it.
    /// </summary>
    public class PlatformConfig
    {
        // Singleton Instance
        public static PlatformConfig Instance { get; } = new PlatformConfig();

        // Store the native Window in a platform-agnostic way
        public object ParentWindow { get; set; }

        // Private constructor for singleton pattern
        private PlatformConfig() { }
    }
}
