using Skeleton;

namespace BattleSlides
{
    /// <summary>
    /// The game's start MonoBehaviour.
    /// </summary>
    public class BattleSlidesMain : Main
    {
        public override void Awake()
        {
            m_currentGame = new GameManager();
        }
    }
}
