// Stand-in for namespaces of Silverlight's System.Windows.dll that the pages' usings name and nothing calls.
// NumberPuzzle.csproj compiles this file too: a namespace without types reaches no other assembly.
namespace System.Windows.Documents { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
