namespace GooglePlayGames.BasicApi.SavedGame {
    /// <summary>
    /// A callback to handle resolving a conflict on a saved game.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);

}
