/*
 * Contract for a BattleSlides state: settable references to the current level, its data, player
 * data, inventory, and two observable army-power values, plus a StateDataUpdated hook.
 */
using UnityEngine;

namespace BattleSlides
{
    public interface IBsState
    {

        // // //
        // // // REQUIRED PROPERTIES, THIS IS A MINIMUM REQUIREMENT FOR ALL STATES
        // // //
        BattleSlidesLevel    m_currentLevel      { get; set; }
        LevelData            m_currentLevelData  { get; set; }
        PlayerData           m_playerData        { get; set; }
        ObservableValue      m_levelArmyPower    { get; set; } 
        ObservableValue      m_maxArmyPower      { get; set; }
        PlayerInventoryData  m_inventory         { get; set; }

        void StateDataUpdated();
    }
}
