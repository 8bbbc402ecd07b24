using System.Reflection;

[assembly: AssemblyTitle("Utilities.Lib.Base")]
[assembly: AssemblyProduct("Utilities.Lib.Base")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
