namespace Allocation
{
    /// <summary>Where the program's own files are: the folder of its executable, where UpdateOptions looks for the update tool.</summary>
    public static class SettingsStore
    {
        public static string SolutionFolder() => App.Interop.AppHost.ExecutableDirectory();
    }
}
