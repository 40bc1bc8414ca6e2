namespace BattleSlides
{
    /// <summary>
    /// The game's player data: Skeleton's, plus what the game adds.
    /// </summary>
    public class PlayerData : Skeleton.PlayerData
    {
        public PlayerResources resources = new PlayerResources();
    }
}
