/*
 * Checks the configuration message model only through what it returns. It covers the text a built
 * message renders and how ParamUtils splits escaped text back into values. It also covers how
 * ConfigMessages spreads a set of messages over numbered SMS texts of at most 160 characters, how
 * it indexes and merges messages that share a type and number, and that XML serialization keeps
 * passwords out of the written text. Each test builds its own messages, except the XML test, which
 * starts from the default main configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;
using Xunit;

namespace GH1x00Configurator.Tests.Common
{
    public class ConfigMessageTests
    {
        [Fact]
        public void Builder_EscapesMetacharactersAndParameterListReadsThemBack()
        {
            // Message number 2 with three parameters, one of them empty. The expected text shows a
            // backslash before each comma, semicolon, backslash and tilde, the empty value written
            // as ~, and a closing carriage return. Parameters still holds the values unescaped.
            ConfigMessage message = ConfigMessageBuilder.Create(2, ConfigMessageType.APN, "APN", @"a,b;c\d~e", string.Empty, 5);

            Assert.Equal("APN2:a\\,b\\;c\\\\d\\~e,~,5\r", message.ToString());
            Assert.Equal(@"a,b;c\d~e", message.Parameters[0].Value);
            Assert.Equal(string.Empty, message.Parameters[1].Value);

            // The reverse direction: each escaped metacharacter comes back bare, but a lone
            // unescaped ~ comes back as the string "~". This differs from Parameters[1] above,
            // which reads empty.
            string[] parameters = ParamUtils.BuildParameterList("a\\,b\\;c\\\\d\\~e,~,5");
            Assert.Equal(new[] { @"a,b;c\d~e", "~", "5" }, parameters);
        }

        [Fact]
        public void ToSmsList_OneSmsPerMessageAndSplitsLongOnesByPosition()
        {
            // Thirty values of ten characters each (VALUE00000 to VALUE00029): 300 characters plus
            // 29 commas, far more than one 160-character SMS can carry.
            string[] values = Enumerable.Range(0, 30).Select(i => "VALUE" + i.ToString("D5")).ToArray();
            var messages = new ConfigMessages();
            messages.Add(ConfigMessageBuilder.Create(ConfigMessageType.GPS, "GPS", "1", "0"));
            messages.Add(ConfigMessageBuilder.Create(1, ConfigMessageType.CT, "CT", values));

            // Expected layout: N and a two-digit sequence number, CFG1, then the sections. The GPS
            // message fits in N00, the CT message is spread from N01 on, and the last SMS ends
            // with RST;.
            List<string> sms = messages.ToSmsList();

            Assert.Equal("N00;CFG1;GPS:1,0;", sms[0]);
            Assert.True(sms.Count > 3);
            Assert.EndsWith("RST;", sms[sms.Count - 1]);
            var joined = new List<string>();
            for (int i = 1; i < sms.Count; i++)
            {
                Assert.True(sms[i].Length <= 160);
                string prefix = string.Format("N{0:D2};CFG1;CT1:", i);
                Assert.StartsWith(prefix, sms[i]);
                // Drops the prefix, any RST; and the closing semicolons, leaving this SMS's
                // comma-separated slots.
                string[] parts = sms[i].Substring(prefix.Length).Replace("RST;", string.Empty).TrimEnd(';').Split(',');
                // A continuation starts with one empty slot per parameter already sent.
                Assert.All(parts.Take(joined.Count), p => Assert.Equal(string.Empty, p));
                joined.AddRange(parts.Skip(joined.Count));
            }
            // Joining the new slots of every SMS must give all 30 values in order, so no value is
            // split or lost at an SMS boundary.
            Assert.Equal(values, joined);
        }

        [Fact]
        public void ToSmsList_SendsAParameterLongerThanAnSmsWholeAndTheResetInAnSmsOfItsOwn()
        {
            // "N03;CFG1;GPS:" is 13 characters, so 144 G's and the closing ; make 157. Adding
            // "RST;" would make 161, over the 160 limit.
            string tooLong = new string('B', 200), full = new string('G', 144);
            var messages = new ConfigMessages();
            messages.Add(ConfigMessageBuilder.Create(1, ConfigMessageType.CT, "CT", "A", tooLong, "C"));
            messages.Add(ConfigMessageBuilder.Create(ConfigMessageType.GPS, "GPS", full));

            // The 200-character value goes alone after one empty slot for the A already sent, and
            // C follows after two empty slots. The reset does not fit beside the full GPS SMS, so
            // it gets N04 to itself.
            Assert.Equal(new[] { "N00;CFG1;CT1:A;", "N01;CFG1;CT1:," + tooLong + ";", "N02;CFG1;CT1:,,C;", "N03;CFG1;GPS:" + full + ";", "N04;CFG1;RST;" },
                         messages.ToSmsList());
        }

        [Fact]
        public void Index_IsThePosition_AndMergeJoinsTheDuplicatesOfEveryNumber()
        {
            var messages = new ConfigMessages();
            messages.Add(ConfigMessageBuilder.Create(0, ConfigMessageType.CT, "CT", "1"));
            messages.Add(ConfigMessageBuilder.Create(1, ConfigMessageType.CT, "CT", "b"));
            messages.Add(ConfigMessageBuilder.Create(1, ConfigMessageType.CT, "CT", "c", "d"));
            // A message built with no parameters, to show that index 3 is a list position holding
            // an empty parameter list.
            messages.Add(new ConfigMessage());
            Assert.Equal("b", messages[1].Parameters[0].Value);
            Assert.Empty(messages[3].Parameters);

            // After this merge the two CT1 messages are one: b is kept from the first and d, the
            // second slot, comes from the later one. The count drops from 4 to 3.
            messages.Merge(Enum.GetValues(typeof(ConfigMessageType)).Cast<ConfigMessageType>().Where(type => type != ConfigMessageType.CT).ToList());

            Assert.Equal(3, messages.Count);
            Assert.Equal(new[] { "b", "d" }, messages[2].Parameters.Select(p => p.Value));
        }

        [Fact]
        public void Xml_WritesThePasswordsEncryptedAndLeavesThemReadable()
        {
            ConfigMessages messages = DefaultConfiguration.DefaultMainConfigurationLocal;
            // Sets a known password in parameter 3 of the Main message, so its absence from the
            // XML can be checked.
            messages.FindFirstByType(ConfigMessageType.Main).Parameters[3].Value = "secret";

            // Written twice: equal output means the encryption gives the same text each time and
            // writing left the stored value unchanged. The last assertion shows that value is
            // still plain.
            string first = Write(messages), second = Write(messages);

            Assert.Equal(first, second);
            Assert.DoesNotContain("secret", first);
            Assert.Equal("secret", messages.FindFirstByType(ConfigMessageType.Main).Parameters[3].Value);
        }

        private static string Write(ConfigMessages messages)
        {
            var text = new System.IO.StringWriter();
            // Serializes into an in-memory string so the text can be searched.
            new System.Xml.Serialization.XmlSerializer(typeof(ConfigMessages)).Serialize(text, messages);
            return text.ToString();
        }
    }
}
