using System;
using UnityEngine;

namespace Skeleton
{
    public partial class Main : MonoBehaviour
    {
        public static Game m_currentGame;

        public static string GetPersistentDataPath()
        {
            return Application.persistentDataPath;
        }

        /// <summary>
        /// Dotted versions compared number by number, so "1.10" is newer than "1.9". A version that
        /// is not recorded (null or empty) is never newer.
        /// </summary>
        public static bool IsNewerVersion(string _version, string _than)
        {
            if (string.IsNullOrEmpty(_version))
            {
                return false;
            }

            string[] a = _version.Split('.');
            string[] b = string.IsNullOrEmpty(_than) ? new string[0] : _than.Split('.');

            for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
            {
                int x = i < a.Length ? int.Parse(a[i]) : 0;
                int y = i < b.Length ? int.Parse(b[i]) : 0;
                if (x != y)
                {
                    return x > y;
                }
            }
            return false;
        }
    }
}
