namespace Skeleton {
    /// <summary>
    /// Painting material for the binary-rasterizer
    /// </summary>
    public enum AGDrawMode {
        /// <summary>
        /// ADD is 0, so an unset draw mode adds.
        /// </summary>
        ADD, SUB
    }
}
