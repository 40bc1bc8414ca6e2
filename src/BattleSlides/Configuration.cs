using System;

namespace BattleSlides
{
    /// <summary>
    /// The base defaults, with the server address taken from the SERVER_BASE environment setting.
    /// </summary>
    public class Configuration : Skeleton.Configuration
    {
        public override void Initialize()
        {
            base.Initialize();
            SERVER_BASE = Environment.GetEnvironmentVariable("SERVER_BASE") ?? string.Empty;
        }
    }
}
