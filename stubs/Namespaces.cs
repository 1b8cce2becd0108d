// Stand-in for the Unity engine (not Unity itself): namespaces that the scripts name only in
// `using` lines. Compiled with the game's scripts, since an empty namespace in a referenced
// assembly does not exist for the compiler.
namespace Boo.Lang { }
namespace Boo.Lang.Runtime { }
namespace UnityScript.Lang { }
namespace UnityEngine.Serialization { }
