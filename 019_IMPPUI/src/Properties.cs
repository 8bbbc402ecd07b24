using System.Runtime.CompilerServices;

// the tests press the caption buttons and close buttons the way the user does
[assembly: InternalsVisibleTo("IMPP.Tests")]
