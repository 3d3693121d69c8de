// Namespaces that using lines name and that hold nothing the files use.
namespace xy { }
