/*
 * Holds one ad network's name, priority and enabled flag as a DataObject, and formats all three
 * into one string.
 */
namespace Skeleton
{
    public class AdNetworkConfig : DataObject
    {
        public string name;
        public int priority;
        public bool enabled;

        public AdNetworkConfig()
        {
        }

        public override string ToString()
        {
            return string.Format("[SkAdNetworkConfig] name: {0}, priority: {1}, enabled: {2}", name, priority, enabled);
        }
    }
}
