using System.Runtime.CompilerServices;

// the tests (tests/IMPP.Tests) drive the client's internal classes (UpdateServer, WeatherManageClass) as the program does
[assembly: InternalsVisibleTo("IMPP.Tests")]
