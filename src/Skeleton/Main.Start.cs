using UnityEngine;

namespace Skeleton
{
    /// <summary>
    /// The start: the engine calls Awake and Start once, then Update each frame.
    /// </summary>
    public partial class Main
    {
        // The game's own Main sets m_currentGame here.
        public virtual void Awake()
        {
        }

        public virtual void Start()
        {
            Config.Initialize();

            // The bundled translations are copied into Downloads, where the language manager reads them.
            string[] text;
            string path = StreamingAssetManager.GetStreamingAssetPath("en-US.i18n");
            if (path != null)
            {
                StreamingAssetManager.SaveTextAndReturnContents(path, "en-US.i18n", out text);
            }

            LanguageManager.Initialize();
            FailureManager.Initialize(new FailureHandler());
            PushNotificationManager.Initialize();
            BS_RESOURCE.Init();
            CollisionHandlers.Initialize();
            Metrics.m_launchFunnel.SendFunnelEvent("start");
        }

        public void Update()
        {
            HttpS.Update();
            TimerS.Update();
            TweenS.Update();
            UIManager.Update();
            FailureManager.Update();
        }
    }
}
