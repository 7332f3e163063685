/// <summary>
/// Popup message ids. MainGame.SetError/SetErrorWithTimer store the value in
/// GameFlowComponent.MenuIndex, which indexes StringTables.TertiaryStrings (21 entries).
/// GameFlowComponent.DrawGameScreen also reads entries 0, 1, 14 and 15 directly for the ranking board's
/// prompts; the position of the other values is read from their callers, not from the strings.
/// Entry 20 is used by no caller.
/// </summary>
public enum Dialog
{
    /// <summary>Shown after a new best score (IsWon).</summary>
    UploadBestPrompt,
    /// <summary>Asks before a replay is loaded and played (IsGameOver).</summary>
    PlayReplayPrompt,
    ReplayUploaded,
    UploadFailed,
    ReplayTooLarge,
    ScoresDownloaded,
    ScoresDownloadFailed,
    /// <summary>A replay download failed.</summary>
    bny,
    /// <summary>A replay file could not be read.</summary>
    LoadFailed,
    Offline,
    TweetError,
    /// <summary>Shown when the start menu opens the key config instead of the title.</summary>
    StartupWarning,
    /// <summary>Shown when a post-game re-entry goes on from the key config to name entry.</summary>
    SE_OK,
    /// <summary>The entered name was refused.</summary>
    SE_CANCEL,
    /// <summary>Asks before the top local score is uploaded (IsReady).</summary>
    UploadScorePrompt,
    /// <summary>Asks whether the replay goes up with the score (IsSoundOn).</summary>
    UploadReplayPrompt,
    /// <summary>The chosen menu row is not available.</summary>
    SE_BIGBLOCK,
    /// <summary>A score reload was asked while a request is still pending.</summary>
    SE_POWERDOWN,
    /// <summary>The upload is refused: the global board already holds a higher score of the player.</summary>
    SE_POWERDOWN2,
    Warning
}
