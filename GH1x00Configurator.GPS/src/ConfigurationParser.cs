/*
 * Builds one configuration response from a device reply that holds many sections. A dedicated
 * parser runs for each section over the same input text, and what each returns is gathered into a
 * single DefaultConfigResponseMessageCollection. Most sections are required: when a section parser
 * returns nothing, or a result of the wrong kind, parsing stops with a NotSupportedException.
 * Sections that come back as collections are flattened into the result one message at a time. A
 * few sections, and the trailing group read in one loop, are optional and are added only when
 * found.
 */
using System;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses a full configuration dump; it has no fields, so each call depends only on its input.
    /// </summary>
    internal class ConfigurationParser : IMessageParser
    {
        /// <summary>
        /// Returns null when the reply is not finished, otherwise the combined collection. Any
        /// required section that is absent stops parsing with an exception rather than yielding a
        /// partial result.
        /// </summary>
        public IResponseMessage ParseMessage(string input)
        {
            // Contains(string) compares ordinally, so "OK\r" must appear with that exact case and
            // carriage return; "OK" alone gives null. A null input throws NullReferenceException
            // here.
            if (!input.Contains("OK\r"))
                return null;

            // result takes single messages through Add; the closing loop also writes to its
            // ConfigurationMessages list directly.
            var result = new DefaultConfigResponseMessageCollection();

            // MessageParser<T>.ParseMessage runs that section's parser over the whole input. The
            // as cast turns a result of another kind into null, so a missing section and a wrongly
            // typed result both reach the throw.
            var parser1 = (MessageParser<ConfigGenParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser1 == null)
            {
                // The exception message names the section that failed, which tells the caller
                // which part of the reply was missing.
                throw new NotSupportedException("ConfigGenParser");
            }
            result.Add(parser1);

            var parser2 = (MessageParser<ConfigProfileParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser2 == null) throw new NotSupportedException("profileConfigMessag");
            result.Add(parser2);

            var parser3 = (MessageParser<ConfigGpsParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser3 == null) throw new NotSupportedException("gpsConfigMessage");
            result.Add(parser3);

            var parser4 = (MessageParser<ConfigPtsParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser4 == null) throw new NotSupportedException("ptsConfigMessage");
            result.Add(parser4);

            // The Filter page's FLTR holds 15 parameters; ConfigFilterParser reads the 22-parameter form.
            var parser5 = ((MessageParser<ConfigFilterParser>.ParseMessage(input) ?? new PageSectionParser(ConfigMessageType.Filter, "FLTR").ParseMessage(input)) as IConfigResponseMessage);
            // parser5 is null only when both the 22-parameter reader and the plain FLTR section
            // reader found nothing.
            if (parser5 == null) throw new NotSupportedException("filterConfigMessage");
            result.Add(parser5);

            var parser6 = (MessageParser<ConfigParkingParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser6 == null) throw new NotSupportedException("parkingConfigMessage");
            result.Add(parser6);

            var parser7 = (MessageParser<ConfigGeofenceParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser7 == null) throw new NotSupportedException("geofenceConfigMessage");
            result.Add(parser7);

            var parser8 = (MessageParser<ConfigAlarmParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser8 == null) throw new NotSupportedException("alarmConfigMessage");
            result.Add(parser8);
            
            var parser9 = (MessageParser<ConfigManDownParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser9 == null) throw new NotSupportedException("manDownConfigMessage");
            parser9 = (MessageParser<ConfigManDownParser>.ParseMessage(input) as IConfigResponseMessage);
            result.Add(parser9);

            var parser10 = (MessageParser<ConfigAm1Parser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser10 == null) throw new NotSupportedException("am1ConfigMessage");
            result.Add(parser10);

            var parser11 = (MessageParser<ConfigAm2Parser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser11 == null) throw new NotSupportedException("am2ConfigMessage");
            result.Add(parser11);

            var parser12 = (MessageParser<ConfigAm3Parser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser12 == null) throw new NotSupportedException("am3ConfigMessage");
            result.Add(parser12);

            // The keyboard section yields a collection rather than one message, so it is cast to
            // IConfigResposeMessageCollection and each element is copied into result.
            var parser13 = (MessageParser<ConfigKeyboardParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            if (parser13 == null) throw new NotSupportedException("keyboardConfigMessages");

            // The loop variable is declared as IConfigResponseMessage, so each element is cast as
            // it is read, and an element of another type raises InvalidCastException.
            foreach (IConfigResponseMessage parser13opt in parser13)
            {
                result.Add(parser13opt);
            }

            var parser14 = (MessageParser<ConfigKeyboardTimingParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser14 == null) throw new NotSupportedException("ktConfigMessage");
            result.Add(parser14);

            //parsing gsm related messages
            var parser15 = (MessageParser<ConfigGsmParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser15 == null) throw new NotSupportedException("gsmConfigMessage");
            result.Add(parser15);

            var parser16 = (MessageParser<ConfigCiaParser>.ParseMessage(input) as IConfigResponseMessage);
            // From here on the required sections throw without a section name, so only the stack
            // trace shows which one was missing.
            if (parser16 == null) throw new NotSupportedException();
            result.Add(parser16);

            var parser17 = (MessageParser<ConfigAaParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser17 == null) throw new NotSupportedException();
            result.Add(parser17);

            var parser18 = (MessageParser<ConfigAocParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            if (parser18 == null) throw new NotSupportedException();
            foreach (IConfigResponseMessage parser18opt in parser18)
            {
                result.Add(parser18opt);
            }

            var parser19 = (MessageParser<ConfigSmsParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser19 == null) throw new NotSupportedException();
            result.Add(parser19);

            var parser20 = (MessageParser<ConfigGprsParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser20 == null) throw new NotSupportedException();
            result.Add(parser20);

            var parser21 = (MessageParser<ConfigApnParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            if (parser21 == null) throw new NotSupportedException();
            foreach (IConfigResponseMessage parser21opt in parser21)
            {
                result.Add(parser21opt);
            }

            var parser22 = (MessageParser<ConfigServerParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser22 == null) throw new NotSupportedException();
            result.Add(parser22);

            var parser23 = (MessageParser<ConfigNotificationsParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser23 == null) throw new NotSupportedException();
            result.Add(parser23);

            var parser24 = (MessageParser<ConfigTimeParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser24 == null) throw new NotSupportedException();
            result.Add(parser24);

            var parser25 = (MessageParser<ConfigDlsParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser25 == null) throw new NotSupportedException();
            result.Add(parser25);

            var parser26 = (MessageParser<ConfigPeriodicalDataParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser26 == null) throw new NotSupportedException();
            result.Add(parser26);

            var parser27 = (MessageParser<ConfigAlarmDataParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser27 == null) throw new NotSupportedException();
            result.Add(parser27);

            var parser28 = (MessageParser<MainRqstParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            if (parser28 == null) throw new NotSupportedException();
            foreach (IConfigResponseMessage parser28opt in parser28)
            {
                result.Add(parser28opt);
            }

            var parser29 = (MessageParser<MainSmsFormatParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            // The SMS format section is optional: a missing or non-collection result is skipped
            // instead of thrown on.
            if (parser29 != null)
            {
                foreach (IConfigResponseMessage parser29opt in parser29)
                {
                    result.Add(parser29opt);
                }
            }

            var parser30 = (MessageParser<ConfigCallTableParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            if (parser30 == null) throw new NotSupportedException();
            foreach (IConfigResponseMessage parser30opt in parser30)
            {
                result.Add(parser30opt);
            }

            var parser31 = (MessageParser<ConfigSmsTableParser>.ParseMessage(input) as IConfigResposeMessageCollection);
            if (parser31 == null) throw new NotSupportedException();
            foreach (IConfigResponseMessage parser31opt in parser31)
            {
                result.Add(parser31opt);
            }

            if (parser22 == null) throw new NotSupportedException();
            result.Add(parser22);

            var parser32 = (MessageParser<ConfigTemperatureNotificationParser>.ParseMessage(input) as IConfigResponseMessage);
            // Temperature notification and crash detector settings are optional and are added only
            // when their parser returns a single message.
            if (parser32 != null) result.Add(parser32);

            var parser33 = (MessageParser<ConfigCrashdetectorParser>.ParseMessage(input) as IConfigResponseMessage);
            if (parser33 != null) result.Add(parser33);

            // The sections the configuration pages edit are optional too; each is added when present.
            // Of GEO and SRV only the numbered lines (GEO0, SRV0 ...): the unnumbered ones are read above.
            foreach (IResponseMessage section in new[]
            {
                MessageParser<ConfigSysParser>.ParseMessage(input),
                MessageParser<ConfigTrackParser>.ParseMessage(input),
                MessageParser<ConfigDataParser>.ParseMessage(input),
                MessageParser<ConfigOutParser>.ParseMessage(input),
                MessageParser<ConfigAxlParser>.ParseMessage(input),
                MessageParser<ConfigCallParser>.ParseMessage(input),
                MessageParser<ConfigAgpsParser>.ParseMessage(input),
                MessageParser<ConfigSecurityParser>.ParseMessage(input),
                MessageParser<ConfigSillentCallParser>.ParseMessage(input),
                MessageParser<ConfigBatteryAlarmParser>.ParseMessage(input),
                MessageParser<ConfigMovemSensorParser>.ParseMessage(input),
                new PageSectionParser(ConfigMessageType.EL, "EL").ParseMessage(input),
                new PageNumberedSectionParser(ConfigMessageType.GeoFenceConfig, "GEO").ParseMessage(input),
                new PageNumberedSectionParser(ConfigMessageType.Server, "SRV").ParseMessage(input)
            })
            {
                // A section can come back as one message, as a collection or as null; a null or
                // unrelated result fails both checks and adds nothing.
                if (section is IConfigResponseMessage) result.Add((IConfigResponseMessage)section);
                var sections = section as IConfigResposeMessageCollection;
                if (sections == null) continue;
                // Collection members go straight into result.ConfigurationMessages without Add,
                // and each is cast to ConfigMessage. Any member with Number -1, from any
                // collection in this loop, is left out, which keeps the unnumbered GEO and SRV
                // lines read earlier from being added again.
                foreach (ConfigMessage message in sections.ConfigurationMessages)
                    if (message.Number != -1) result.ConfigurationMessages.Add(message);
            }

            return result;
        }
    }

    /// <summary>
    /// A section of the configuration pages that no parser of its own reads: its parameters as sent.
    /// </summary>
    internal class PageSectionParser : SingleSectionParser
    {
        /// <summary>
        /// Only forwards the section's message type and code to SingleSectionParser, which does the
        /// reading; above, for example, (ConfigMessageType.EL, "EL") reads the EL line.
        /// </summary>
        public PageSectionParser(ConfigMessageType type, string code) : base(type, code) { }
    }

    /// <summary>
    /// Counterpart of PageSectionParser built on NumberedSectionParser. It is used above for
    /// sections sent as numbered lines such as GEO0 and SRV0, with the type and code passed to the
    /// base class.
    /// </summary>
    internal class PageNumberedSectionParser : NumberedSectionParser
    {
        public PageNumberedSectionParser(ConfigMessageType type, string code) : base(type, code) { }
    }
}
