/*
 * Puts the game's Configuration, then newly initialized ServerUrls, into Config when the game
 * builds its configuration.
 */
using Skeleton;

namespace BattleSlides
{
    public partial class GameManager : Game
    {
        public override void CreateConfig()
        {
            Config.m_config = new Configuration();
            Config.m_serverUrls = new ServerUrls();
            Config.m_serverUrls.Initialize();
        }
    }
}
