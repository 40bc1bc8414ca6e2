/*
 * Declares four enums; the first three give each member an explicit integer, so reordering members
 * keeps their numbers.
 */
namespace Skeleton {
    public enum VoxelMaterial {
        Air = 0,
        Wall = 1,
        Ground = 2
    }

    public enum VoxelType {
        Hard = 0,
        Soft = 1
    }

    public enum AutoGeometryBeltStyle {
        Ground = 0,
        Wall = 1,
        Fan = 2
    }

    public enum LookupUpdateMode {
        LEVEL_LOADED, NEW_LEVEL, IN_EDITOR
    }
}
