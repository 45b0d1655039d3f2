/*
 * The base for event-handling containers, which implements INotifyPropertyChanged. Derived classes
 * call OnPropertyChanged with a property name to notify bound listeners.
 */
using System.ComponentModel;

namespace GH1x00Configurator.Common.Events
{
  /// <summary>
  /// Represents a generic Event:Action Handling Info container.
  /// </summary>
  public class EventHandlingInfo : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
        // Copying the delegate to a local means a handler removed between the null check and the
        // call cannot leave a null being invoked.
        PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
          handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
