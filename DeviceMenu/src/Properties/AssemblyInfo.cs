using System.Runtime.CompilerServices;

// The tests reach the zone files' internal managers and the panels' internal senders directly.
[assembly: InternalsVisibleTo("GH1x00Configurator.Tests")]
