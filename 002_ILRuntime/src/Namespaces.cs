// Namespaces that using lines name and that hold nothing the files use. (Hotfix.Level's classes
// build in the Hotfix assembly; MapCameraTool only names the namespace.)
namespace xy { internal static class Names { } }
namespace Hotfix.Level { internal static class Names { } }
