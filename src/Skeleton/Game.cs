namespace Skeleton
{
    /// <summary>
    /// The running game, as Main.m_currentGame: it makes the game's own configuration.
    /// </summary>
    public abstract class Game
    {
        public abstract void CreateConfig();
    }
}
