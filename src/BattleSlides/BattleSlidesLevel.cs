namespace BattleSlides
{
    // The types that IBsState names; nothing implements IBsState yet.
    public class BattleSlidesLevel
    {
    }

    public class LevelData
    {
    }

    public class ObservableValue
    {
    }

    public class PlayerInventoryData
    {
        public PlayerData m_playerData;
    }
}
