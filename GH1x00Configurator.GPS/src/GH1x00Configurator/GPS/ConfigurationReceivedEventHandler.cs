 

namespace GH1x00Configurator.GPS {
  /// <summary>
  /// Represents the method that will handle a configuration received event.
  /// </summary>
  /// <param name="sender">The source of the event.</param>
  /// <param name="e">A ConfigurationReceivedEventArgs that contains the event data.</param>
  public delegate void ConfigurationReceivedEventHandler(object sender, ConfigurationReceivedEventArgs e);
}
