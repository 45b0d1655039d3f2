/*
 * An event-handling container that adds emergency-brief text to the change-notifying base. The
 * setter raises PropertyChanged only when the new string differs from the current one by ordinal
 * comparison. The constructor assigns the field directly and raises nothing.
 */
namespace GH1x00Configurator.Common.Events
{
  /// <summary>
  /// Represents an Alarm Event:Action Handling Info container.
  /// </summary>
  public class AlarmEventHandlingInfo : EventHandlingInfo
  {
    public AlarmEventHandlingInfo()
      : base()
    {
    }

    public AlarmEventHandlingInfo(string emergencyBriefs)
    {
      _emergencyBriefs = emergencyBriefs;
    }

    private string _emergencyBriefs;
    public string EmergencyBriefs
    {
      get { return _emergencyBriefs; }
      set
      {
        if (_emergencyBriefs != value)
        {
          _emergencyBriefs = value;
          OnPropertyChanged("EmergencyBriefs");
        }
      }
    }
  }
}
