using System;
using System.Collections.Generic;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// A page holding several config controls (tabs): it hands each its messages and gathers them
    /// back, and tells which of them is shown.
    /// </summary>
    public interface IConfigContainer : IConfigBase
    {
        void Initialize(ConfigMessages configMessages);

        ConfigMessages GetMessages();

        void ClearChanges();

        IConfigControl ActiveConfigControl { get; }

        List<IConfigControl> ConfigControls { get; }

        event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;
    }
}
