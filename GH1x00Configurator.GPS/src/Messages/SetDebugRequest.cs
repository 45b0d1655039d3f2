using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    /// <summary>
    /// Represents DEBUG settings request
    /// </summary>
    class SetDebugRequest : IRequestMessage{

        /// <summary>
        /// Fixed at construction; each read of Request rebuilds the same command text.
        /// </summary>
        DebugMode debugMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SetDebugRequest"/> class.
        /// </summary>
        /// <param name="debugMode">The debug mode.</param>
        public SetDebugRequest(DebugMode debugMode) {
            this.debugMode = debugMode;
        }

        /// <summary>
        /// Gets the request.
        /// </summary>
        /// <value>The request.</value>
        public string Request {
            // The enum is sent as its underlying integer, so renumbering DebugMode members changes
            // what the device receives.
            get { return String.Format(CultureInfo.InvariantCulture, "{0}DEBUG={1}{2}", Constants.RequestStart, (int)debugMode, Constants.LineEndingChar); }
        }
    }
}
