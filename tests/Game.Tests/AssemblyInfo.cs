// The game keeps its managers in static singletons, as Unity scripts do: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class TestData
{
	// Each run gets its own per-user folder (PlayerPrefs, downloaded version and config files),
	// so what an earlier run left there changes nothing.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void FreshDataFolder()
	{
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		System.Environment.SetEnvironmentVariable("GAME_DATA", dir);
		// The repo's Assets, also when the build output is outside the repo (dotnet test --artifacts-path).
		if (System.Environment.GetEnvironmentVariable("GAME_ASSETS") == null)
		{
			System.Environment.SetEnvironmentVariable("GAME_ASSETS", System.IO.Path.GetFullPath(System.IO.Path.Combine(SourceFolder(), "..", "..", "Assets")));
		}
	}

	static string SourceFolder([System.Runtime.CompilerServices.CallerFilePath] string pFile = "")
	{
		return System.IO.Path.GetDirectoryName(pFile);
	}
}
