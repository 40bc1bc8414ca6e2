/*
 * Holds a Facebook user's id and username as two string fields.
 */
using Facebook.Unity;
using UnityEngine;

namespace Skeleton {
    public struct FBUser {
        public string id;
        public string username;
    }
}
