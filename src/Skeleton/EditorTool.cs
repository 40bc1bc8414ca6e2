namespace Skeleton {
    /// <summary>
    /// Keeping track of the tools that are currently active in the level editor
    /// </summary>
    public enum EditorTool {
        /// <summary>
        /// None is 0, so a default-initialized field means no tool is active.
        /// </summary>
        None = 0,
        /// <summary>
        /// Click and drag the entire level around
        /// </summary>
        Move = 1,
        Pinch = 2,
        DrawAdd = 3,
        DrawSub = 4,
        Select = 5,
    }
}
