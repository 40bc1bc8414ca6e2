/*
 * Keeps process-wide settings in static fields. Initialize loads or creates a persistent device
 * id, then asks the current game to create its configuration; the static properties afterwards
 * read their values from m_config. Configuration holds each setting as an obscured string or int
 * and fills defaults from its constructor through a virtual Initialize that subclasses may
 * override.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;
using UnityEngine;

namespace Skeleton
{
    public static class Config
    {
        /// <summary>
        /// Null until assigned elsewhere; every property below dereferences it, so reading one
        /// before then throws NullReferenceException.
        /// </summary>
        public static Configuration m_config = null;
        public static ServerUrls m_serverUrls = null;
        public static string m_deviceId = null;

        public static void Initialize()
        {
            // Reuses the id saved in .skdid when present; a missing file or a null id leads to a
            // fresh id being generated, stored and saved, so later runs load the same one.
            DeviceId deviceId = DeviceId.LoadFromDisk<DeviceId>(".skdid");

            if (deviceId == null || deviceId.id == null)
            {
                deviceId = new DeviceId();
                deviceId.Generate();
                m_deviceId = deviceId.id;
                // The id is written as BSON, the same form LoadFromDisk reads back on the next
                // run.
                deviceId.SaveToDisk(deviceId.ToBSON(), ".skdid");
            }
            else
                m_deviceId = deviceId.id;
            
            // Runs after m_deviceId is set, so config creation can already read the device id.
            Main.m_currentGame.CreateConfig();
        }

        public static string SERVER_BASE { get { return m_config.SERVER_BASE; } }
        public static string BUILD_SERVER { get { return m_config.BUILD_SERVER; } }
        public static string STORE_ID { get { return m_config.STORE_ID; } }
        public static string OMNIATA_API_KEY { get { return m_config.OMNIATA_API_KEY; } }
        public static string UNITY_ADS_GAMEID { get { return m_config.UNITY_ADS_GAMEID; } }
        public static string ADJUST_TOKEN { get { return m_config.ADJUST_TOKEN; } }
        public static string FLURRY_IOS_KEY { get { return m_config.FLURRY_IOS_KEY; } }
        public static string FLURRY_ANDROID_KEY { get { return m_config.FLURRY_ANDROID_KEY; } }
        public static string HPW { get { return m_config.HPW; } }
        public static string FPW { get { return m_config.FPW; } }
        public static int HPW_SEED { get { return m_config.HPW_SEED; } }
        public static string CHARTBOOST_ID { get { return m_config.CHARTBOOST_ID; } }
        public static string CHARTBOOST_SIGNATURE { get { return m_config.CHARTBOOST_SIGNATURE; } }
        /// <summary>
        /// Falls back to "0" when FB_ID is null or empty; the ObscuredString converts to a plain
        /// string for the check.
        /// </summary>
        public static string FB_ID { get { return string.IsNullOrEmpty(m_config.FB_ID) ? "0" : m_config.FB_ID; } }

        public static string IP_ADDRESS { get { return m_config.IP_ADDRESS; } }
        public static int SERVER_PORT { get { return m_config.SERVER_PORT; } }
        public static int MAX_CONNECTIONS { get { return m_config.MAX_CONNECTIONS; } }
    }

    /// <summary>
    /// Settings use the Anti-Cheat Toolkit's ObscuredString and ObscuredInt, which keep values
    /// obscured in memory and convert implicitly to and from plain strings and ints.
    /// </summary>
    public class Configuration
    {
        // client to webserver
        public ObscuredString SERVER_BASE;
        public ObscuredString S3_BASE;
        public ObscuredString BUILD_SERVER;
        public ObscuredString STORE_ID;

        // omniata
        public ObscuredString OMNIATA_API_KEY;

        // flurry
        public ObscuredString FLURRY_ANDROID_KEY;
        public ObscuredString FLURRY_IOS_KEY;

        // facebook
        public ObscuredString FB_ID;

        // unity ads
        public ObscuredString UNITY_ADS_GAMEID;

        // ADJUST
        public ObscuredString ADJUST_TOKEN;
        
        // CHARTBOOST
        public ObscuredString CHARTBOOST_ID;
        public ObscuredString CHARTBOOST_SIGNATURE;

        // keys
        public ObscuredString HPW;
        public ObscuredString FPW;
        public ObscuredInt HPW_SEED;

        // Server IP, port, and max connections
        public ObscuredString IP_ADDRESS;
        public ObscuredInt SERVER_PORT;
        public ObscuredInt MAX_CONNECTIONS;

        /// <summary>
        /// Initialize is virtual and called here, so a subclass override runs before the subclass's
        /// own constructor body.
        /// </summary>
        public Configuration()
        {
            Initialize();
        }

        /// <summary>
        /// Defaults: empty strings for URLs and service keys, port 6000 and 100 connections; a
        /// subclass override may replace any of them.
        /// </summary>
        public virtual void Initialize()
        {
            HPW = "YOUR_HPW_KEY";
            HPW_SEED = 473205;
            FPW = "YOUR_FPW_KEY";
            SERVER_BASE = string.Empty;
            BUILD_SERVER = string.Empty;
            OMNIATA_API_KEY = string.Empty;
            FLURRY_ANDROID_KEY = string.Empty;
            FLURRY_IOS_KEY = string.Empty;
            IP_ADDRESS = string.Empty;
            SERVER_PORT = 6000;
            MAX_CONNECTIONS = 100;
            UNITY_ADS_GAMEID = string.Empty;
            ADJUST_TOKEN = string.Empty;
            STORE_ID = string.Empty;
            CHARTBOOST_ID = string.Empty;
            CHARTBOOST_SIGNATURE = string.Empty;
            FB_ID = string.Empty;
        }
    }
}
