// Stand-ins for the Unity namespaces that AdsManager imports and uses nothing of.
namespace UnityEngine.Advertisements
{
}

namespace UnityEngine.SceneManagement
{
}
