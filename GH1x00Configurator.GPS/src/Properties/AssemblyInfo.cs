using System.Runtime.CompilerServices;

// The tests check the internal request messages and section parsers directly.
[assembly: InternalsVisibleTo("GH1x00Configurator.Tests")]
