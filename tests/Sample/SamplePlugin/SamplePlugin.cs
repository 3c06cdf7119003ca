// Elderix.Plugin.PluginAdapter stands in for the plugin host's SDK: NorbeTo checks it by full name only.
namespace Elderix.Plugin
{
    public abstract class PluginAdapter
    {
    }
}

namespace SamplePlugin
{
    public class SamplePlugin : Elderix.Plugin.PluginAdapter
    {
    }
}
