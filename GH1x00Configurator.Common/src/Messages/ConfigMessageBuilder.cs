/*
 * Provides static factory helpers that build a ConfigMessage from a type, a code and an optional
 * number, then turn the trailing arguments into parameters in order. The overloads differ in how
 * each argument becomes parameter text. The plain form keeps nulls as null, while the count form
 * reads only the first count arguments and turns nulls into empty strings. CreateDateTime always
 * builds exactly two parameters.
 */
namespace GH1x00Configurator.Common.Messages
{
    using System;

    public sealed class ConfigMessageBuilder
    {
        public static ConfigMessage Create(ConfigMessageType type, string code, params object[] args)
        {
            ConfigMessage configMessage = new ConfigMessage(type, code);

            FillParams(ref configMessage, args);

            return configMessage;
        }

        /// <summary>
        /// At least two arguments are required, and only the first two are read.
        /// </summary>
        public static ConfigMessage CreateDateTime(ConfigMessageType type, string code, params object[] args)
        {
            ConfigMessage configMessage = new ConfigMessage(type, code);

            FillDateTimeParams(ref configMessage, args);

            return configMessage;
        }

        public static ConfigMessage Create(
            ConfigMessageType type, string code, int count, params object[] args)
        {
            ConfigMessage configMessage = new ConfigMessage(type, code);

            FillParams(ref configMessage, count, args);

            return configMessage;
        }

        public static ConfigMessage Create(
            int number, ConfigMessageType type, string code, params object[] args)
        {
            ConfigMessage configMessage = new ConfigMessage(type, number, code);

            FillParams(ref configMessage, args);

            return configMessage;
        }

        public static ConfigMessage Create(
            int number, ConfigMessageType type, string code, int count,  params object[] args)
        {
            ConfigMessage configMessage = new ConfigMessage(type, number, code);

            FillParams(ref configMessage, count, args);

            return configMessage;
        }

        private static void FillDateTimeParams(ref ConfigMessage configMessage, params object[] args)
        {
            // fill parameters
            var firstParam = new ConfigParameter();

            // first parameter - DATE
            if (!string.IsNullOrEmpty(Convert.ToString(args[0])))
            {
                firstParam.Value = Convert.ToString(args[0]);
            }
            else
            {
                // Convert.ToString of a null object gives an empty string, so a null or empty
                // first argument ends up as an empty value.
                firstParam.Value = string.Empty;
            }

            // Commas become dots, so "1,5" becomes "1.5"; a comma left in place would split the
            // value into two parameters in ToConfigurationString.
            firstParam.Value = firstParam.Value.Replace(",", ".");
                   
            configMessage.Parameters.Add(firstParam);

            // Unlike the first parameter, this value is neither normalized nor defaulted, and it
            // stays null for a null argument.
            var secondParam = new ConfigParameter { Value = args[1] == null ? null : args[1].ToString() };
            
            // second parameter - DATETIME
            configMessage.Parameters.Add(secondParam);
        }

        private static void FillParams(ref ConfigMessage configMessage, params object[] args)
        {
            foreach (var item in args)
            {
                // A null argument becomes a null value, not an empty string.
                ConfigParameter parameter = new ConfigParameter { Value = item == null ? null : item.ToString() };
                configMessage.Parameters.Add(parameter);
            }
        }

        private static void FillParams(ref ConfigMessage configMessage, int count, params object[] args)
        {
            // Arguments beyond count are ignored, and a count larger than args.Length throws
            // IndexOutOfRangeException when the index runs past the end.
            for (int i = 0; i < count; i++)
            {
                object o = args[i];
                ConfigParameter parameter = new ConfigParameter { Value = o == null ? string.Empty : o.ToString() };
                configMessage.Parameters.Add(parameter);
            }
        }
    }
}
