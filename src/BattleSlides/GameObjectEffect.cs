/*
 * Plain data pairing a GameObject and offset with arrays of per-tick particle counts, current
 * times and emission times.
 */
using UnityEngine;

namespace BattleSlides
{
    public struct GameObjectEffect
    {
        public GameObject           m_object;
        public Vector3              m_offset;
        public int[]                m_particlesPerTick;
        public float[]              m_currentTime;
        public float[]              m_emissionTime;
    }
}
