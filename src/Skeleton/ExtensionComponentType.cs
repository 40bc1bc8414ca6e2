/*
 * Declares one component-type value, Unit, fixed explicitly at 30.
 */
using UnityEngine;

namespace Skeleton {
    public enum ExtensionComponentType {
        Unit = 30
    }
}
