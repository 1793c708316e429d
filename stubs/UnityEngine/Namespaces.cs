// Stands in for the Unity engine (stubs/UnityEngine): namespaces the game's files import and use nothing of.
// A namespace reaches another assembly only through a type, hence the one internal marker in each.
namespace UnityEngine.Profiling { static class Imported { } }
namespace UnityEngine.UI { static class Imported { } }
namespace UnityEngine.Networking { static class Imported { } }
namespace UnityEngine.EventSystems { static class Imported { } }
