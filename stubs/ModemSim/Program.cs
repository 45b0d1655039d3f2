// Stand-in for the GSM modem: answers on a pseudo-terminal, in PDU mode, the AT commands SMS.cs sends, from the messages it holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GH1x00Configurator.GSM;
using TrackerSim;

namespace ModemSim
{
    /// <summary>
    /// Usage: mono ModemSim.exe [--link PATH] [--imei DIGITS] [--pin CODE] [--message NUMBER TEXT]...
    /// Prints "PTY &lt;path&gt;" and serves until killed. Memories "SM" and "ME" hold SMS-DELIVER PDUs
    /// (the --message ones start in "SM"). A message sent with +CMGS is answered by the tracker at that
    /// number as a tracker answers its SMS requests (FIX!, ALARM!, INF!, GEO!); the answer is stored in
    /// the receive memory and announced with +CMTI when +CNMI asked for it.
    /// </summary>
    internal static class Program
    {
        private const int Capacity = 20;
        private static readonly string[] Memories = { "SM", "ME" };
        private static readonly Dictionary<string, SortedDictionary<int, Stored>> Storage = new Dictionary<string, SortedDictionary<int, Stored>>
        {
            { "SM", new SortedDictionary<int, Stored>() }, { "ME", new SortedDictionary<int, Stored>() },
        };
        private static readonly string[] Mem = { "SM", "SM", "SM" };
        private static Pty _pty;
        private static bool _echo = true;
        private static int _cnmiMode, _cnmiMt;
        private static int _reference;
        private static string _imei = "352000000000009", _pin;
        private static bool _pinEntered;
        /// <summary>
        /// Received signal strength (+CSQ rssi, 0-31) of the network the modem and the trackers are in.
        /// </summary>
        private const int SignalQuality = 21;

        private sealed class Stored
        {
            public int Stat;
            public string Pdu;
        }

        private static int Main(string[] args)
        {
            string link = null;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--link": link = args[++i]; break;
                    case "--imei": _imei = args[++i]; break;
                    case "--pin": _pin = args[++i]; break;
                    case "--message": Store("SM", Deliver(args[i + 1], args[i + 2], DateTime.Now), 0); i += 2; break;
                }
            }

            _pty = new Pty();
            if (link != null)
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ln", "-sf " + _pty.SlavePath + " " + link) { UseShellExecute = false }).WaitForExit();
            }
            // Like many modems, it says it is ready when it powers up; the line waits until the program opens the port.
            Reply("RDY");
            Console.WriteLine("PTY " + _pty.SlavePath);
            Console.Out.Flush();
            while (true)
            {
                string line = ReadUntil('\r');
                Console.Error.WriteLine("<< " + line);
                Handle(line.Trim());
            }
        }

        #region Line

        private static string ReadUntil(params char[] ends)
        {
            var text = new StringBuilder();
            while (true)
            {
                int b = _pty.ReadByte(-1);
                if (b < 0)
                    continue;
                if (Array.IndexOf(ends, (char)b) >= 0)
                    return text.ToString();
                if (b != '\n')
                    text.Append((char)b);
            }
        }

        private static void Send(string text)
        {
            Console.Error.WriteLine(">> " + text.Replace("\r", "\\r").Replace("\n", "\\n"));
            _pty.Write(Encoding.ASCII.GetBytes(text));
        }

        private static void Reply(params string[] lines)
        {
            Send(string.Concat(lines.Select(l => "\r\n" + l + "\r\n")));
        }

        #endregion

        #region Commands

        private static void Handle(string line)
        {
            if (line.Length == 0)
                return;
            if (_echo)
                Send(line + "\r");
            if (!line.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
            {
                Reply("ERROR");
                return;
            }
            string command = line.Substring(2).ToUpperInvariant();
            string argument = line.Substring(2);
            Match m;
            if (command == "")
                Reply("OK");
            else if (command == "E0" || command == "E1")
            {
                _echo = command == "E1";
                Reply("OK");
            }
            else if (command == "V1" || command == "+CMEE=1" || command == "+CFUN=1" || command == "+CMGF=0")
                Reply("OK");
            else if (command == "+CPIN?")
                Reply("+CPIN: " + (_pin == null || _pinEntered ? "READY" : "SIM PIN"), "OK");
            else if ((m = Regex.Match(argument, "^\\+CPIN=\"?(\\w+)\"?")).Success)
            {
                _pinEntered = m.Groups[1].Value == _pin;
                Reply(_pinEntered ? "OK" : "+CME ERROR: 16");
            }
            else if (command == "+CGMI" || command == "+GMI")
                Reply("ModemSim", "OK");
            else if (command == "+CGMM" || command == "+GMM")
                Reply("GSM modem stand-in", "OK");
            else if (command == "+CGMR" || command == "+GMR")
                Reply("1.0", "OK");
            else if (command == "+CGSN" || command == "+GSN")
                Reply(_imei, "OK");
            else if (command == "+CREG?")
                Reply("+CREG: 0,1", "OK");
            else if (command == "+GCAP")
                Reply("+GCAP: +CGSM", "OK");
            else if (command == "+CSMS=?")
                Reply("+CSMS: (0,1)", "OK");
            else if ((m = Regex.Match(command, "^\\+CSMS=(\\d)$")).Success)
                Reply("+CSMS: 1,1,1", "OK");
            else if (command == "+CNMA=?")
                Reply("+CNMA: (0-2)", "OK");
            else if (command == "+CPMS=?")
                Reply("+CPMS: (\"SM\",\"ME\"),(\"SM\",\"ME\"),(\"SM\",\"ME\")", "OK");
            else if (command == "+CPMS?")
                Reply("+CPMS: " + string.Join(",", Mem.Select(n => "\"" + n + "\"," + Storage[n].Count + "," + Capacity)), "OK");
            else if (command.StartsWith("+CPMS=", StringComparison.Ordinal))
            {
                string[] names = command.Substring(6).Split(new[] { ',', '"' }, StringSplitOptions.RemoveEmptyEntries);
                if (names.Any(n => !Storage.ContainsKey(n)))
                {
                    Reply("+CMS ERROR: 302");
                    return;
                }
                for (int i = 0; i < names.Length; i++)
                    Mem[i] = names[i];
                Reply("+CPMS: " + string.Join(",", Mem.Select(n => Storage[n].Count + "," + Capacity)), "OK");
            }
            else if (command == "+CNMI=?")
                Reply("+CNMI: (0-2),(0-3),(0,2),(0-2),(0,1)", "OK");
            else if (command == "+CNMI?")
                Reply(string.Format(CultureInfo.InvariantCulture, "+CNMI: {0},{1},0,0,0", _cnmiMode, _cnmiMt), "OK");
            else if ((m = Regex.Match(command, "^\\+CNMI=(\\d),(\\d)")).Success)
            {
                // Only mode and mt are kept here; the other three values given with +CNMI are
                // dropped, and +CNMI? always reports them as 0, while a GSM modem keeps and
                // reports what was set.
                _cnmiMode = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                _cnmiMt = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
                Reply("OK");
            }
            else if ((m = Regex.Match(command, "^\\+CMGL=(\\d)$")).Success)
            {
                int stat = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
                var lines = new List<string>();
                foreach (var entry in Storage[Mem[0]].Where(e => stat == 4 || e.Value.Stat == stat).ToList())
                {
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "+CMGL: {0},{1},,{2}", entry.Key, entry.Value.Stat, entry.Value.Pdu.Length / 2 - 1));
                    lines.Add(entry.Value.Pdu);
                    if (entry.Value.Stat == 0)
                        entry.Value.Stat = 1;
                }
                lines.Add("OK");
                Reply(lines.ToArray());
            }
            else if ((m = Regex.Match(command, "^\\+CMGR=(\\d+)$")).Success)
            {
                Stored stored;
                if (!Storage[Mem[0]].TryGetValue(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), out stored))
                {
                    Reply("+CMS ERROR: 321");
                    return;
                }
                Reply(string.Format(CultureInfo.InvariantCulture, "+CMGR: {0},,{1}", stored.Stat, stored.Pdu.Length / 2 - 1), stored.Pdu, "OK");
                stored.Stat = 1;
            }
            else if ((m = Regex.Match(command, "^\\+CMGD=(\\d+)")).Success)
                Reply(Storage[Mem[0]].Remove(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)) ? "OK" : "+CMS ERROR: 321");
            else if ((m = Regex.Match(command, "^\\+CMGS=(\\d+)$")).Success)
                SendMessage(int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
            else
                Reply("ERROR");
        }

        /// <summary>
        /// Prompt, PDU up to Ctrl-Z (echoed), message reference; then the tracker's answer.
        /// </summary>
        private static void SendMessage(int length)
        {
            Send("\r\n> ");
            string pdu = ReadUntil('\x1A', '\x1B').Trim();
            if (_echo)
                Send(pdu + "\x1A");
            SmsMessage submit;
            try
            {
                submit = new SmsMessage(pdu);
            }
            catch (Exception)
            {
                Reply("+CMS ERROR: 304");
                return;
            }
            // The length given with +CMGS counts the PDU's octets less one. So only PDUs whose
            // service-centre part is the single octet 00 pass here, whereas a GSM modem subtracts
            // the service-centre length that the PDU itself states.
            if (pdu.Length / 2 - 1 != length)
            {
                Reply("+CMS ERROR: 304");
                return;
            }
            _reference = (_reference + 1) % 256;
            Console.Error.WriteLine("SMS to " + submit.Address + ": " + submit.MessageText);
            Reply("+CMGS: " + _reference, "OK");

            string answer = TrackerAnswer(submit.MessageText.Trim());
            string memory = Mem[2];
            int index = Store(memory, Deliver(submit.Address, answer, DateTime.Now), 0);
            // Only mt 1 brings a +CMTI, and the mode is not looked at. With mt 2 a GSM modem would
            // route the message straight to the terminal with +CMT, but here it is still stored
            // and nothing is announced.
            if (index > 0 && _cnmiMt == 1)
                Reply("+CMTI: \"" + memory + "\"," + index);
        }

        #endregion

        #region Messages

        private static int Store(string memory, string pdu, int stat)
        {
            var messages = Storage[memory];
            if (messages.Count >= Capacity)
                return -1;
            int index = 1;
            while (messages.ContainsKey(index))
                index++;
            messages[index] = new Stored { Stat = stat, Pdu = pdu };
            return index;
        }

        /// <summary>
        /// An SMS-DELIVER in 7-bit text from an international number, without service centre.
        /// </summary>
        private static string Deliver(string number, string text, DateTime time)
        {
            int septets;
            List<int> packed = text.SeptetsFromString(out septets);
            string digits = number.TrimStart('+');
            return "0004" + digits.Length.ToString("X2", CultureInfo.InvariantCulture) + "91" + digits.ToSemiOctets() + "0000"
                + (time.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) + "00").ToSemiOctets()
                + septets.ToString("X2", CultureInfo.InvariantCulture) + packed.OctetsFromSeptets();
        }

        /// <summary>
        /// What a tracker answers to an SMS request, in the reply formats the program parses.
        /// </summary>
        private static string TrackerAnswer(string request)
        {
            string head = " Id:GH1000 Imei:" + _imei + " Time:" + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            string fix = " Fix:54.687200,25.279700 Sat:8 Cell:1a2b";
            switch (request)
            {
                case "FIX?": return "FIX!" + head + fix;
                case "ALARM ON": return "ALARM!" + head + fix + " Cause:2";
                case "ALARM OFF": return "ALARM OFF!" + head;
                case "INF?": return "INF!" + head + " Version:1.0.0 Bat_Lvl:80 SigLvl:" + SignalQuality + " Prof:1 Op:24601" + fix;
                case "GEO?": return "GEO!" + head + " Geo:1" + fix;
                default: return request + " OK" + head;
            }
        }

        #endregion
    }
}
