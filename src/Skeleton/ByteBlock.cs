using UnityEngine;

namespace Skeleton {
    /// <summary>
    /// Stores an area of 8 bit data inside a bounding box. This is used by the binary rasterizer.
    /// </summary>
    public struct ByteBlock {
        public int width, height;
        public int xOffset, yOffset;
        /// <summary>
        /// Copying this struct shares the bytes array, so writes through either copy show in both.
        /// </summary>
        public byte[] bytes;
        public cpBB worldBB;        // World space bounding box
    }
}
