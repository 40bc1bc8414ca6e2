/*
 * Extends the base URL table with this game's endpoint entries, keyed by name, on top of whatever
 * the base class registers; callers look up paths by these keys.
 */
using Skeleton;
using UnityEngine;

namespace BattleSlides
{
public class ServerUrls : Skeleton.ServerUrls {
    public override void Initialize() {
        // The base entries must exist first, and the Add calls below throw ArgumentException if
        // the base already registered any of these keys or if Initialize runs twice on the same
        // dictionary.
        base.Initialize();
        m_serverUrls.Add("METAGAME", "/v1/meta");
        m_serverUrls.Add("PERSONALIZED_METAGAME", "/v1/meta/personal");
        m_serverUrls.Add("MATCH_RANDOM", "/v2/match");
        m_serverUrls.Add("MATCH_RANKED", "/v4/match/ranked");
        m_serverUrls.Add("MATCH_DEBUG", "/v1/match/debug");
        m_serverUrls.Add("PLAYER_FTUE_UPDATE", "/v1/player/ftue");
        m_serverUrls.Add("UPGRADE_ITEM_V3", "/v3/inventory/upgrade");
        m_serverUrls.Add("UPDATE_PORTRAIT", "/v1/player/updatePortrait");
        m_serverUrls.Add("UPDATE_BANNER", "/v1/player/updateBanner");
        m_serverUrls.Add("UPDATE_TITLE", "/v1/player/updateTitle");

        // These three keys may already be present, so each is overwritten when it exists and added
        // otherwise. LEVEL_S3 holds a full host URL, not a path.
        if (m_serverUrls.ContainsKey("LEVEL_S3")) {
            m_serverUrls["LEVEL_S3"] = "http://levels3.battleslides.example";
        } else {
            m_serverUrls.Add("LEVEL_S3", "http://levels3.battleslides.example");
        }
        if (m_serverUrls.ContainsKey("PLAYER_LOGIN")) {
            m_serverUrls["PLAYER_LOGIN"] = "/v2/auth/login";
        } else {
            m_serverUrls.Add("PLAYER_LOGIN", "/v2/auth/login");
        }
        if (m_serverUrls.ContainsKey("CLIENT_AUTH")) {
            m_serverUrls["CLIENT_AUTH"] = "/v2/auth/check";
        } else {
            m_serverUrls.Add("CLIENT_AUTH", "/v2/auth/check");
        }
    }
}
}
