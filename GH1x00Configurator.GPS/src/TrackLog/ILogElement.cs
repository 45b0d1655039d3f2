/*
 * Exposes a track log entry's values by name, plus a validity flag.
 */
using System;

namespace GH1x00Configurator.GPS.Protocol.TrackLog {
  public interface ILogElement {
    Object this[String name] { get; }

    Boolean IsValid { get; }
  }
}
