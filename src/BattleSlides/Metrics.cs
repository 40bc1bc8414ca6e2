/*
 * Extends the shared metrics class with one static funnel named "FTUE".
 */
using Skeleton;
using UnityEngine;

namespace BattleSlides
{
    public class Metrics : Skeleton.Metrics
    {
        public static Funnel m_ftueFunnel = new Funnel("FTUE", false, true);
    }
}
