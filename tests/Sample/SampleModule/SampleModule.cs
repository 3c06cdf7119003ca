// SBO.AddonLogic.IModule stands in for the plugin host's SDK: NorbeTo checks it by full name only.
namespace SBO.AddonLogic
{
    public interface IModule
    {
    }
}

namespace SampleModule
{
    public class SampleModule : SBO.AddonLogic.IModule
    {
    }
}
