// Replaces the lockstep library the game was built on (stubs/Lockstep): namespaces of the library the game's
// files import and use nothing of. A namespace reaches another assembly only through a type, hence the one
// internal marker in each.
namespace Lockstep.Math { static class Imported { } }
namespace Lockstep.Collision2D { static class Imported { } }
namespace Lockstep.BattleEngine.Logic { static class Imported { } }
