/*
 * Lists five result states with implicit values from Failed (0) to Verified (4).
 */
using UnityEngine;

namespace Skeleton {
    public enum IAPResult {
        Failed, Cancelled, Pending, Finished, Verified
    }
}
