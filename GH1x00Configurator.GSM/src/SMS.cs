/*
 * Drives a GSM modem over a serial port with text AT commands: it opens and initializes the modem,
 * sends and saves SMS messages as PDUs, reads and deletes stored messages, and turns unsolicited
 * modem reports into events. Outgoing commands go through SendCommand, which writes one line and
 * then blocks in GetResponse. Incoming bytes are appended to receivedData by
 * serialPort_DataReceived under the receiveCharEvent lock, and parse cuts that buffer into
 * CommandResponse objects. Each response is either returned to the waiting caller or raised
 * through atCommandResponse, whose handler interpretCommandResponse updates the modem state fields
 * and fires the public events. Connect must run first, because the SMS calls check the flags it
 * fills in; waitForResponse tells the receive handler whether a caller is already consuming the
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using Jalterex.Logging;
using System.Reflection;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// One instance owns one SerialPort and keeps in fields everything it has learned about the
    /// modem; callers normally reach it through Default. Public commands and the background parse
    /// worker serialize on lock(this), and the receive and parse paths take receiveCharEvent inside
    /// it, always in that order.
    /// </summary>
    public class SMS
    {
        /// <summary>
        /// Delegate type with the same shape as SendSMS: a destination number and a text go in, and
        /// an int reference number comes out.
        /// </summary>
        private delegate int sendSMSHandler(string destinationNumber, string textMessage);

        /// <summary>
        /// Class logger resolved from the declaring type; at debug level it receives the port
        /// traffic written by logData, with PIN values masked by hidePin.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Constants

        /// <summary>
        /// Returned by SendSMS and SaveSms when no reference number or memory index was obtained.
        /// SendSMSAsync keeps retrying while the result equals it, and
        /// DeleteMessageFromStorage(SmsMessage) skips messages whose Index still holds it.
        /// </summary>
        private const int SMS_INVALID_REFERENCE_NUMBER = -1;
        /// <summary>
        /// Milliseconds SendSMS sleeps before each send attempt; the single-text SendSMSAsync also
        /// sleeps this long once after its loop, and +CREG? polling uses it when ReadTimeout is not
        /// positive. Over five attempts, the pauses alone add 25 s.
        /// </summary>
        private const int SMS_SEND_PAUSE = 5000; // 5 s delay before sending sms
        /// <summary>
        /// Shared retry budget. Each text in SendSMSAsync gets this many SendSMS attempts, and the
        /// +CREG? search is polled up to this many extra times. The +CPMS=? busy retry runs while
        /// retriesCount is at most this value, which allows six retries.
        /// </summary>
        private const int SMS_SEND_RETRY_COUNT = 5;

        /// <summary>
        /// Ctrl-Z is written after the PDU to end +CMGS or +CMGW input; parse also searches for it
        /// to find where the echoed PDU ends.
        /// </summary>
        private const string CTRL_Z = "\x1A";
        /// <summary>
        /// Compared with whole response lines, so the CR LF framing matters. Parse keeps each
        /// collected line with its leading and trailing CR LF, which yields exactly this string for
        /// a plain OK.
        /// </summary>
        private const string OK = "\r\nOK\r\n";
        /// <summary>
        /// Matched exactly, like OK, and throwExceptionOnError maps it to a GsmException;
        /// commandError instead compares only the trimmed text.
        /// </summary>
        private const string ERROR = "\r\nERROR\r\n";

        #endregion
        #region Private Memembers

        /// <summary>
        /// Assigned only in the constructor. The port settings properties below read and write it
        /// directly.
        /// </summary>
        private SerialPort serialPort;

        private MemoryStorageName messageMemory;

        // Current modem state flags

        private bool isValidGsmModem = false;
        /// <summary>
        /// Set from the reply to AT+CMGF=0: true when the first response line is exactly the framed
        /// OK.
        /// </summary>
        private bool pduModeSet = false;
        /// <summary>
        /// Filled from the AT+CSMS=? list by checkSupportedMessageServices; Connect uses these
        /// flags to decide whether to try service 1 and then service 0.
        /// </summary>
        private bool smsService0Supported = false;
        private bool smsService1Supported = false;
        /// <summary>
        /// The mt, mo and bm flags come from the reply to the last AT+CSMS=n. smsModeMo gates every
        /// send and save through throwExceptionIfModemNotSupportsSms.
        /// </summary>
        private bool smsModeMt = false;
        private bool smsModeMo = false;
        private bool smsModeBm = false;
        /// <summary>
        /// Stays -1 until Connect finds a service with mobile-originated support, then becomes 1 or
        /// 0. Under service 1, directly routed +CMT messages are acknowledged with AT+CNMA.
        /// </summary>
        private int smsService = -1;
        /// <summary>
        /// Static, so it affects PDUs built by every instance and by the static FormatSmsInPdu; it
        /// sets the status-report request bit of the first octet.
        /// </summary>
        private static bool requestStatusReport = false;
        /// <summary>
        /// Counts re-sends of AT+CPMS=? after error code 517; Connect resets it, and so does a
        /// successful +CPMS=? reply.
        /// </summary>
        private int retriesCount = 0;

        /// <summary>
        /// Cleared while the list overload of SendSMSAsync works through its texts; while it is
        /// false, +CMTI indications are not read from storage.
        /// </summary>
        private bool reciveSMS = true;

        // Receiving modem responses

        private int modemResponseTimeout = 30000;
        /// <summary>
        /// modemResponseTimeout above is the default wait in milliseconds for SendCommand,
        /// GetResponse, the prompt wait and the waits inside parse. waitForResponse is true while a
        /// thread inside SendCommand, SendSMS or SaveSms is reading its own reply;
        /// serialPort_DataReceived then does not queue a background parse that would consume that
        /// reply.
        /// </summary>
        private bool waitForResponse = false;
        /// <summary>
        /// Accumulates every character read from the port until parse cuts complete responses off
        /// its front. The receive, wait and parse paths change it under the receiveCharEvent lock.
        /// </summary>
        private StringBuilder receivedData = new StringBuilder();
        /// <summary>
        /// Holds only the chunk from the most recent read. WaitForAnyResponse treats a non-empty
        /// value as proof that something new arrived, then empties it.
        /// </summary>
        private StringBuilder newlyReceivedData = new StringBuilder();
        /// <summary>
        /// Desired state of new-message routing. setNewMessageIndication decides from this field,
        /// not from its argument, whether to send AT+CNMI.
        /// </summary>
        private bool newMessageIndication = false;
        /// <summary>
        /// Receives the current and supported AT+CNMI values parsed from the modem's replies.
        /// </summary>
        private MessageIndication messageIndication = new MessageIndication();
        /// <summary>
        /// Each public event accessor also records its handlers in these lists, so SuspendEvents
        /// and ResumeEvents can detach and reattach them. A handler added twice is recorded twice.
        /// </summary>
        private ArrayList messageStateChangedDelegates = new ArrayList();
        private ArrayList newMessageReceivedDelegates = new ArrayList();
        private ArrayList sendingMessageDelegates = new ArrayList();

        //sim

        private string pinStatus;
        /// <summary>
        /// pinStatus keeps the last +CPIN: status text. waitAfterPinEntered is the sleep in
        /// milliseconds after sending a PIN or PUK.
        /// </summary>
        private int waitAfterPinEntered = 10000;

        // sms

        private MemoryStorage mem1 = null;
        /// <summary>
        /// mem1 to mem3 hold the storage name and used/total counts of the three CPMS slots. They
        /// are built from the AT+CPMS? reply during Connect, updated by AT+CPMS=..., and null again
        /// after resetStoredInformation. ListMessages, ReadMessageFromStorage,
        /// DeleteMessageFromStorage and parseSettedMessageStorage read them, so these calls need a
        /// completed Connect.
        /// </summary>
        private MemoryStorage mem2 = null;
        private MemoryStorage mem3 = null;
        /// <summary>
        /// For each slot (mem1, mem2, mem3), the storage names the modem reported for AT+CPMS=?;
        /// throwIfMemoryStorageNotSupported checks requested names against it.
        /// </summary>
        private Dictionary<MemoryStorageType, List<string>> supportedMessageStorages;
        /// <summary>
        /// Values reported for AT+CNMA=?. sendNewMessageAcknowledgmet sends a numbered
        /// acknowledgement only if its number is listed here.
        /// </summary>
        private List<int> supportedCnmaNs = new List<int>();

        /// <summary>
        /// The stat field of the last +CREG reply, cast to the enum; the +CREG? handler keeps
        /// polling while it shows that the modem is searching.
        /// </summary>
        private NetworkRegistrationStatus networkRegistrationStatus = NetworkRegistrationStatus.Unknown;
        /// <summary>
        /// Parsed from the AT+CGSN reply; stays 0 until then.
        /// </summary>
        private long imei = 0;
        /// <summary>
        /// Lock object and Monitor signal. serialPort_DataReceived pulses it after appending data,
        /// and the wait loops in GetResponse, WaitForResponse and WaitForAnyResponse wait on it in
        /// rounds of at most 100 ms.
        /// </summary>
        private object receiveCharEvent = new object();

        /// <summary>
        /// Result-code prefixes that parse treats as unsolicited. isUnsolicitedResult compares them
        /// with the text from the first '+' up to the first ':' of a line, or with the whole
        /// trimmed line when either character is missing, as for RING.
        /// </summary>
        private string[] unsolicitedCommands = new string[] {
			"+CMTI",
			"+CMT",
			"+CBMI",
			"+CBM",
			"+CDSI",
			"+CDS",
			"+CREG",
			"+STC",
			"+CCCM",
			"+CCWA",
			"+CCWV",
			"+CDEV",
			"+CIEV",
			"+CKEV",
			"+CLAV",
			"+CLIP",
			"+CRING",
			"+CSSU",
			"+CUSD",
			"RING"
		};
        /// <summary>
        /// List copy of the array above, filled in the constructor and used for Contains lookups.
        /// </summary>
        private List<string> unsolicitedCommandsList;

        /// <summary>
        /// Upper limit for the character count reported by SeptetsFromString; pduUserDataFromString
        /// throws for longer texts.
        /// </summary>
        static int maxMessageLength = 160;

        // Regexes

        private static Regex regexCmsError = new Regex(@"\+CMS:?\ ?ERROR:?\ ?(?<error>\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// The CMS and CME patterns accept an optional colon and space around ERROR and capture the
        /// numeric code, so "+CMS ERROR: 42" and "+CME ERROR:10" both match. throwExceptionOnError
        /// turns the captured code into a GsmException.
        /// </summary>
        private static Regex regexCmeError = new Regex(@"\+CME:?\ ?ERROR:?\ ?(?<error>\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Matches the header of a directly delivered message: an optional quoted alpha field, a
        /// comma and a length. When parse sees this header, it takes the following line as the
        /// message PDU.
        /// </summary>
        private static Regex regexCmt = new Regex(@"\+CMT:\ ?(\""?(?<alpha>[^,]*)\""?)?,\ ?(?<length>\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        /// <summary>
        /// Captures "+CPIN=" and the rest of its line, so hidePin can replace the PIN part in logs.
        /// </summary>
        private static Regex regexPinCommand = new Regex(@"(\+CPIN=)[^\r\n]*", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// UI culture of the thread that created the instance. It is applied to the DataReceived
        /// thread and to queued parse work, so resource strings use the same culture.
        /// </summary>
        private readonly CultureInfo uiCulture;
        #endregion

        #region Events

        #region AtCommandResponse

        /// <summary>
        /// Occurs when at command response received
        /// </summary>
        private event EventHandler<ATCommandResponseEventArgs> atCommandResponse;

        #endregion
        #region ConnectionStateChanged

        /// <summary>
        /// Occurs when connection state changes.
        /// </summary>
        private event EventHandler connectionStateChanged;
        #endregion
        #region MessageStateChanged

        /// <summary>
        /// Occurs when message state changes.
        /// </summary>
        private event EventHandler<MessageStateChangedEventArgs> messageStateChanged;
        #endregion
        #region NewMessageReceived

        /// <summary>
        /// Occurs when new message is received.
        /// </summary>
        private event EventHandler<MessageEventArgs> newMessageReceived;
        #endregion
        #region SendingMessage 

        /// <summary>
        /// Raised by OnSendingMessage before each SendSMS; a handler that leaves Cancel set makes
        /// SendSMS return without sending.
        /// </summary>
        private event EventHandler<System.ComponentModel.CancelEventArgs> sendingMessage;
        #endregion
        #region SimPinRequired

        /// <summary>
        /// Occurs when sim pin code required.
        /// </summary>
        private event EventHandler<SimPinRequiredEventArgs> simPinRequired;

        #endregion
        #endregion


        /// <summary>
        /// The shared instance behind Default, created on first access.
        /// </summary>
        private static SMS instance;

        /// <summary>
        /// Set by DisconnectAfterDeviceRemoval and cleared by Connect; while it is set, IsConnected
        /// reports false.
        /// </summary>
        private bool deviceRemoved = false;
        /// <summary>
        /// The list overload of SendSMSAsync polls this every 2 s before each attempt; while it is
        /// true, that worker only sleeps.
        /// </summary>
        private bool whaitSend = false;

        #region Public Methods
        #region Constructor

        /// <summary>
        /// Only sets up the port object and the handlers; no port is opened and nothing is sent
        /// until Connect.
        /// </summary>
        public SMS()
        {
            unsolicitedCommandsList = new List<string>(unsolicitedCommands);

            // Every response that parse raises instead of returning goes to SMS_atCommandResponse
            // and so through interpretCommandResponse. That is where unsolicited results and
            // background replies update state and fire the public events.
            atCommandResponse += SMS_atCommandResponse;

            serialPort = new SerialPort();
            serialPort.DataReceived += serialPort_DataReceived;
            serialPort.ErrorReceived += serialPort_ErrorReceived;
            serialPort.PinChanged += serialPort_PinChanged;
            // DTR and RTS are raised when the port opens; serialPort_PinChanged later treats a DSR
            // drop as the modem going away.
            serialPort.DtrEnable = true;
            serialPort.RtsEnable = true;
            // WriteLine appends this, so each AT command ends with a single CR; that CR also ends
            // the echo that parse searches for.
            serialPort.NewLine = "\r";
            // ASCII, so PDUs and AT text go out one byte per character.
            serialPort.Encoding = Encoding.ASCII;
            uiCulture = CultureInfo.CurrentUICulture;
        }

        #endregion
        #region Properties
        #region Default

        /// <summary>
        /// Returns the same instance on every call once it has been created.
        /// </summary>
        public static SMS Default
        {
            get
            {
                if (instance == null)
                {
                    instance = new SMS();
                }
                return instance;
            }
        }

        #endregion
        #region Modem

        #region WaitSend

        /// <summary>
        /// Only the worker of the list overload of SendSMSAsync reads this flag.
        /// </summary>
        public bool WaitSend
        {
            get
            {
                return whaitSend;
            }
            set
            {
                whaitSend = value;
            }
        }

        #endregion
        #region SerialPort

        public SerialPort SerialPort
        {
            get
            {
                return serialPort;
            }
        }

        #endregion
        #region PinStatus

        public string PinStatus
        {
            get
            {
                return pinStatus;
            }
        }

        #endregion
        #region MaxMessageLength

        public static int MaxMessageLength
        {
            get
            {
                return maxMessageLength;
            }
        }
        #endregion
        #region NewMessageIndication

        public bool NewMessageIndication
        {
            get
            {
                return newMessageIndication;
            }
            set
            {
                // The value is stored first because setNewMessageIndication decides from the
                // field. When the port is closed, Connect applies the setting later through
                // setAditionalInitialization.
                newMessageIndication = value;
                if (serialPort.IsOpen)
                {
                    // Sends AT+CNMI=? and AT+CNMI?, and possibly AT+CNMI=..., so setting this
                    // property can throw on a modem error or a timeout.
                    setNewMessageIndication(value);
                }
            }
        }
        #endregion
        #region IsValidGsmModem

        /// <summary>
        /// Gets if gsm modem on the port is valid.
        /// </summary>
        public bool IsValidGsmModem
        {
            get
            {
                // True only after Connect's AT+GCAP reply contained +CGSM, and only while the port
                // stays open.
                if (serialPort.IsOpen && isValidGsmModem)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion
        #region ModemResponseTimeout

        /// <summary>
        /// Gets or sets the Modem response timeout in milliseconds.
        /// </summary>
        public int ModemResponseTimeout
        {
            get { return modemResponseTimeout; }
            // Milliseconds. It is the default for SendCommand and GetResponse, and it is also used
            // for the prompt wait, the waits inside parse and the sleep before each +CPMS=? busy
            // retry.
            set { modemResponseTimeout = value; }
        }

        #endregion
        #region Handshake

        public Handshake Handshake
        {
            get
            {
                return serialPort.Handshake;
            }
            set
            {
                serialPort.Handshake = value;
            }
        }

        #endregion
        #region MessageMemory

        /// <summary>
        /// Gets or sets the memory to store a new (unread) messages.
        /// </summary>
        public MemoryStorageName MessageMemory
        {
            get { return messageMemory; }
            set
            {
                messageMemory = value;
            }
        }
        #endregion
        #region StopBits

        public StopBits StopBits
        {
            get
            {
                return serialPort.StopBits;
            }
            set
            {
                serialPort.StopBits = value;
            }
        }

        #endregion
        #region DataBits

        public DataBits DataBits
        {
            get
            {
                // The casts rely on each DataBits member's numeric value being the bit count the
                // port expects.
                return (DataBits)serialPort.DataBits;
            }
            set
            {
                serialPort.DataBits = (int)value;
            }
        }

        #endregion
        #region Parity

        public Parity Parity
        {
            get
            {
                return serialPort.Parity;
            }
            set
            {
                serialPort.Parity = value;
            }
        }

        #endregion
        #region BaudRate

        public BaudRate BaudRate
        {
            get
            {
                // The casts rely on each BaudRate member's numeric value being the actual rate.
                return (BaudRate)serialPort.BaudRate;
            }
            set
            {
                serialPort.BaudRate = (int)value;
            }
        }

        #endregion
        #region PortName

        public string PortName
        {
            get
            {
                return serialPort.PortName;
            }
            set
            {
                serialPort.PortName = value;
            }
        }

        #endregion
        #region ReadTimeout

        public int ReadTimeout
        {
            get
            {
                // Connect also uses this as the timeout of its first AT, and the +CREG? search
                // uses it as the sleep between polls.
                return serialPort.ReadTimeout;
            }
            set
            {
                serialPort.ReadTimeout = value;
            }
        }

        #endregion
        #region WriteTimeout

        public int WriteTimeout
        {
            get
            {
                // Also sets the pause after SendCommandAsync, which is a tenth of this value.
                return serialPort.WriteTimeout;
            }
            set
            {
                serialPort.WriteTimeout = value;
            }
        }

        #endregion
        #region IsConnected
        /// <summary>
        /// Gets a value indicating whether the models port is open.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                // deviceRemoved is checked before the port, so a removed device reports
                // disconnected.
                return !deviceRemoved && serialPort.IsOpen;
            }
        }
        #endregion
        #region RequestStatusReport

        public static bool RequestStatusReport
        {
            get
            {
                return requestStatusReport;
            }
            set
            {
                // Affects every PDU formatted after it is set, including those of SendSMS calls
                // already queued by SendSMSAsync.
                requestStatusReport = value;
            }
        }

        #endregion
        #region SupportedMessageStorage

        /// <summary>
        /// Gets the supported message storages.
        /// </summary>
        public Dictionary<MemoryStorageType, List<string>> SupportedMessageStorage
        {
            get
            {
                if (supportedMessageStorages == null)
                {
                    // The dictionary is normally filled during Connect. After Disconnect it is
                    // null, and this getter queries AT+CPMS=? again, which throws if the port is
                    // closed.
                    readSupportedMemoryStorage();
                }
                return supportedMessageStorages;
            }
        }

        #endregion
        #region Mem1

        /// <summary>
        /// Gets a MemoryStorage object containing Mem1's storage info.
        /// </summary>
        public MemoryStorage Mem1
        {
            get { return mem1; }
        }

        #endregion
        #region Mem2

        /// <summary>
        /// Gest a MemoryStorage object containing Mem2's storage info.
        /// </summary>
        private MemoryStorage Mem2
        {
            get { return mem2; }
        }

        #endregion
        #region Mem3

        /// <summary>
        /// Gets a MemoryStorage object containing Mem3's storage info.
        /// </summary>
        private MemoryStorage Mem3
        {
            get { return mem3; }
        }
        #endregion
        #endregion
        #endregion
        #region Events
        #region ConnectionStateChanged

        /// <summary>
        /// Occurs when connection state changes.
        /// </summary>
        public event EventHandler ConnectionStateChanged
        {
            add { connectionStateChanged += value; }
            remove { connectionStateChanged -= value; }
        }
        #endregion
        #region MessageStateChanged

        /// <summary>
        /// Occurs when message state changes.
        /// </summary>
        public event EventHandler<MessageStateChangedEventArgs> MessageStateChanged
        {
            add
            {
                messageStateChanged += value;
                messageStateChangedDelegates.Add(value);
            }
            remove
            {
                messageStateChanged -= value;
                messageStateChangedDelegates.Remove(value);
            }
        }

        #endregion
        #region NewMessageReceived

        /// <summary>
        /// Occurs when new message is received.
        /// </summary>
        public event EventHandler<MessageEventArgs> NewMessageReceived
        {
            add
            {
                newMessageReceived += value;
                newMessageReceivedDelegates.Add(value);
            }
            remove
            {
                newMessageReceived -= value;
                newMessageReceivedDelegates.Remove(value);
            }
        }

        #endregion
        #region SendingMessage

        public event EventHandler<System.ComponentModel.CancelEventArgs> SendingMessage
        {
            add
            {
                sendingMessage += value;
                sendingMessageDelegates.Add(value);
            }
            remove
            {
                sendingMessage -= value;
                sendingMessageDelegates.Remove(value);
            }
        }

        #region SuspendEvents

        public void SuspendEvents()
        {
            // Removes every recorded handler from the private events but keeps the lists, so
            // ResumeEvents can attach them again. The two calls need to be paired, because each
            // ResumeEvents adds every recorded handler once more.
            foreach (EventHandler<MessageStateChangedEventArgs> del in messageStateChangedDelegates)
                messageStateChanged -= del;
            foreach (EventHandler<MessageEventArgs> del in newMessageReceivedDelegates)
                newMessageReceived -= del;
            foreach (EventHandler<System.ComponentModel.CancelEventArgs> del in sendingMessageDelegates)
                sendingMessage -= del;
        }

        #endregion
        #region ResumeEvents

        public void ResumeEvents()
        {
            foreach (EventHandler<MessageStateChangedEventArgs> del in messageStateChangedDelegates)
                messageStateChanged += del;
            foreach (EventHandler<MessageEventArgs> del in newMessageReceivedDelegates)
                newMessageReceived += del;
            foreach (EventHandler<System.ComponentModel.CancelEventArgs> del in sendingMessageDelegates)
                sendingMessage += del;
        }

        #endregion
        #endregion
        #region SimPinRequired

        /// <summary>
        /// Occurs when sim pin code required.
        /// </summary>
        public event EventHandler<SimPinRequiredEventArgs> SimPinRequired
        {
            add { simPinRequired += value; }
            remove { simPinRequired -= value; }
        }
        #endregion

        #endregion

        #region Imei

        /// <summary>
        /// IMEI.
        /// </summary>
        public long Imei
        {
            get
            {
                return imei;
            }
            set
            {
                imei = value;
            }
        }
        public int SmsService
        {
            get
            {
                return smsService;
            }
        }

        #endregion
        #region Connect

        /// <summary>
        /// Opens a connection to a GSM modem.
        /// </summary>
        public bool Connect()
        {
            // Cleared first, so IsConnected can become true again after a device removal.
            deviceRemoved = false;
            try
            {
                log.InfoFormat("Connecting to {0}: BaudRate = {1}, DataBits = {2}, Parity = {3}, StopBits = {4}, WriteTimeout = {5}, ReadTimeout = {6}, Handshake = {7}.",
                    serialPort.PortName,
                    serialPort.BaudRate,
                    serialPort.DataBits,
                    serialPort.Parity,
                    serialPort.StopBits,
                    serialPort.WriteTimeout,
                    serialPort.ReadTimeout,
                    serialPort.Handshake);
                // Restarts the budget for +CPMS=? busy retries.
                retriesCount = 0;
                serialPort.Open();
                // Reads and logs whatever the port already holds, then replaces receivedData, so
                // stale bytes cannot be taken as replies to the initialization commands.
                readExisting();
                receivedData = new StringBuilder();
            }
            catch (Exception ex)
            {
                // Any failure while opening or reading closes the port, and the exception is
                // rethrown wrapped with the port name.
                serialPort.Close();
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.CannotConnectToModem,
                    PortName), ex);
            }

            // Initialize the modem
            try
            {
                // The first AT waits ReadTimeout instead of modemResponseTimeout. Every step's
                // reply goes through interpretCommandResponse with throwing on, so a modem error
                // aborts Connect in the catch below.
                interpretCommandResponse(SendCommand("AT", ReadTimeout));
                // PIN status is handled before the remaining commands, because parseCheckPinStatus
                // may raise SimPinRequired, send the PIN and sleep waitAfterPinEntered before the
                // next command runs.
                interpretCommandResponse(SendCommand("+CPIN?"));
                // Echo must be on: parse recognizes a reply by the echoed command line that starts
                // with AT, and the +CMGS and +CMGW prompt patterns expect that echo.
                interpretCommandResponse(SendCommand("E1")); // echo
                interpretCommandResponse(SendCommand("V1")); // full result codes
                // V1 makes the modem answer with text result codes such as OK, which
                // commandTerminated looks for. +CMEE=1 makes errors arrive as numbered +CME ERROR
                // lines, which become GsmException codes.
                interpretCommandResponse(SendCommand("+CMEE=1")); // enable reporting of mobile equipment errors

                // Identity queries. Their failures are only logged, but the +CGSN reply fills
                // Imei.
                readInfo();

                interpretCommandResponse(SendCommand("+CFUN=1")); // Full operation mode

                // The +CREG? branch of interpretCommandResponse can block here while it polls a
                // modem that is still searching for a network.
                interpretCommandResponse(SendCommand("+CREG?")); // Configure network registration status

                // Throws, and so aborts Connect, when the reply lists no +CGSM capability; this
                // step is what sets isValidGsmModem.
                interpretCommandResponse(SendCommand("+GCAP")); // Is gsm modem
                interpretCommandResponse(SendCommand("+CMGF=0")); // Use PDU mode (for sending sms messages)
                // Fills smsService0Supported and smsService1Supported.
                interpretCommandResponse(SendCommand("+CSMS=?")); // Support message services

                // Use AT Send Message and AT Receive Message SMS commands
                if (smsService1Supported)
                {
                    // The reply to AT+CSMS=1 rewrites smsModeMt, smsModeMo and smsModeBm. Service
                    // 1 is kept only when it reports mobile-originated support.
                    interpretCommandResponse(SendCommand("+CSMS=1"));
                    if (smsModeMo)
                    {
                        smsService = 1;
                        interpretCommandResponse(SendCommand("+CNMA=?"));
                    }
                }

                // Use AT "Short Message" and "SMS Commands" SMS commands
                if (smsModeMo != true && smsService0Supported)
                {
                    // Tried when service 1 was missing or gave no MO support; its reply overwrites
                    // the mode flags again. If neither service gives MO support, smsService stays
                    // -1 and the SMS calls throw.
                    interpretCommandResponse(SendCommand("+CSMS=0")); // Phase 1 SMS commands
                    if (smsModeMo)
                    {
                        smsService = 0;
                    }
                }

                // Supported storages are read first, then the current ones into mem1 to mem3,
                // which later storage calls rely on.
                interpretCommandResponse(SendCommand("+CPMS=?")); // Return supported message memories
                readMemoryStorageInforamtion();
            }
            catch (Exception ex)
            {
                // A failed step closes the port before the wrapped exception is thrown.
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }

                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.FailedToInitializeModem,
                    PortName), ex);
            }
            // Errors while setting up message indications are only logged, so Connect can succeed
            // without new-message routing.
            setAditionalInitialization();
            // Fired only after initialization has succeeded.
            OnConnectionStateChanged();
            return true;
        }

        #endregion
        #region Disconnect

        /// <summary>
        /// Closes the connection to GSM modem.
        /// </summary>
        public bool Disconnect()
        {
            // Cached storage data is dropped first, so nothing learned from this modem is reused
            // after reconnecting.
            resetStoredInformation();
            try
            {
                serialPort.Close();
                Thread.Sleep(1000);
            }
            finally
            {
                // Runs in finally, so listeners are told even when Close throws.
                OnConnectionStateChanged();
            }
            return true;
        }

        public bool DisconnectAfterDeviceRemoval()
        {
            resetStoredInformation();
            // Makes IsConnected false until the next Connect.
            deviceRemoved = true;
            try
            {
                // The port handlers are detached while the port closes, so events raised during
                // the close do not reach serialPort_PinChanged or serialPort_DataReceived. They
                // are reattached in finally, so the same port object still works after a later
                // Connect.
                serialPort.DataReceived -= serialPort_DataReceived;
                serialPort.ErrorReceived -= serialPort_ErrorReceived;
                serialPort.PinChanged -= serialPort_PinChanged;
                serialPort.Close();
                Thread.Sleep(1000);
            }
            finally
            {
                OnConnectionStateChanged();
                serialPort.DataReceived += serialPort_DataReceived;
                serialPort.ErrorReceived += serialPort_ErrorReceived;
                serialPort.PinChanged += serialPort_PinChanged;
            }
            return true;
        }
        #endregion
        #region SendCommand

        /// <summary>
        /// Sends a command to the GSM modem and returns a response.
        /// </summary>
        /// <param name="atCommand"></param>
        /// <returns></returns>
        public CommandResponse SendCommand(string atCommand)
        {
            // Uses modemResponseTimeout as the wait.
            return SendCommand(atCommand, modemResponseTimeout);
        }

        /// <summary>
        /// Sends a command to the GSM modem and returns a response.
        /// </summary>
        /// <param name="atCommand"></param>
        /// <returns></returns>
        public CommandResponse SendCommand(string atCommand, int timeout)
        {
            // Checked once before the lock and again inside it through
            // throwExceptionIfModemNotReady.
            throwExceptionIfNotConnected();

            CommandResponse commandResponse = null;

            // The case-insensitive prefix check means that "+CMGF=0" and "AT+CMGF=0" send the same
            // line.
            if (!atCommand.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
            {
                atCommand = "AT" + atCommand;
            }

            // lock(this) serializes commands with SendSMS, SaveSms and the background parse
            // worker. Monitor locks are reentrant, so interpretCommandResponse can issue further
            // SendCommand calls on the same thread while this lock is held, as the +CMTI and
            // +CPIN? handling does.
            lock (this)
            {
                throwExceptionIfModemNotReady();
                try
                {
                    // Set before writing, so a DataReceived event for the reply does not queue a
                    // competing parse. It is reset in finally even when GetResponse times out or
                    // throws.
                    waitForResponse = true;
                    writeLine(atCommand);
                    // The reply is returned to the caller, not raised through atCommandResponse,
                    // so no state changes unless the caller passes it to interpretCommandResponse.
                    commandResponse = GetResponse(timeout);
                }
                finally
                {
                    waitForResponse = false;
                }
            }
            return commandResponse;
        }

        #endregion
        #region SendCommandAsync
        /// <summary>
        /// Sends a command to the GSM modem asynchronously.
        /// </summary>
        /// <param name="atCommand"></param>
        public void SendCommandAsync(string atCommand)
        {
            // Takes neither lock(this) nor sets waitForResponse. The reply is therefore handled by
            // the background parse that serialPort_DataReceived queues, and it reaches the events
            // through interpretCommandResponse.
            if (!atCommand.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
            {
                atCommand = "AT" + atCommand;
            }

            throwExceptionIfModemNotReady();
            writeLine(atCommand);
            // Integer division: a WriteTimeout of 5000 gives a 500 ms pause, and the port's
            // infinite value of -1 gives 0.
            Thread.Sleep(WriteTimeout / 10);
        }

        #endregion
        #region SendSMS

        /// <summary>
        /// Sends a message to the given destination.
        /// </summary>
        /// <param name="DestinationNumber"></param>
        /// <param name="TextMessage"></param>
        public int SendSMS(string DestinationNumber, string TextMessage)
        {
            int messageReferenceNumber = SMS_INVALID_REFERENCE_NUMBER;
            lock (this)
            {
                // Requires an open port, a validated GSM modem, and the MO support that Connect
                // found.
                throwExceptionIfModemNotSupportsSms();
                // When a SendingMessage handler cancels, the method returns the invalid reference
                // number without sending.
                if (!OnSendingMessage())
                {
                    int numberOfOctets;
                    // The PDU is built before anything is written, so a text over the length limit
                    // throws without touching the modem.
                    string pdu = FormatSmsInPdu(DestinationNumber, TextMessage, out numberOfOctets);
                    try
                    {
                        Thread.Sleep(SMS_SEND_PAUSE);
                        // A plain AT goes first and is interpreted with throwing on, so a modem
                        // error here ends this attempt.
                        interpretCommandResponse(SendCommand("AT"));
                        // Raw writes follow, so the flag is set here by hand and cleared in
                        // finally.
                        waitForResponse = true;
                        // The length argument is the PDU's octet count without the SMSC field, as
                        // computed by FormatSmsInPdu.
                        writeLine("AT+CMGS=" + numberOfOctets);
                        // For 20 octets the pattern is AT\+CMGS=20\r\r\n> : the echoed command and
                        // its CR, then CR LF and the prompt.
                        string CMGSPromptRegEx = string.Format(CultureInfo.InvariantCulture, @"AT\+CMGS={0}\r\r\n> ", numberOfOctets);
                        Regex promptRegEx = new Regex(CMGSPromptRegEx);
                        // remove is false, so the echo and the prompt stay in receivedData. After
                        // the PDU and Ctrl-Z, GetResponse parses the whole exchange as one
                        // response: echo, prompt line with the echoed PDU, the +CMGS line and the
                        // final result.
                        WaitForResponse(promptRegEx, modemResponseTimeout, false);
                        write(pdu);
                        write(CTRL_Z);
                        CommandResponse response = GetResponse();
                        SmsMessage message = null;
                        bool throwException = true;
                        Exception exInCheck = null;
                        try
                        {
                            // The error is held instead of thrown, so checkSendSmsResponse can
                            // still report the message as Unsent through MessageStateChanged.
                            throwExceptionOnError(response);
                        }
                        catch (Exception ex)
                        {
                            exInCheck = ex;
                        }
                        // A MessageStateChanged handler can clear ThrowException in the event
                        // arguments; the error is then swallowed, and the return value stays -1
                        // unless a +CMGS line was found.
                        message = checkSendSmsResponse(response, exInCheck, out throwException);
                        if (message != null)
                        {
                            messageReferenceNumber = message.Index;
                        }
                        if (throwException && exInCheck != null)
                        {
                            // Rethrows the captured GsmException after the event, when handlers
                            // left ThrowException set.
                            throw exInCheck;
                        }
                        // Data left in receivedData after the reply, such as an unsolicited result
                        // that arrived meanwhile, is parsed and raised now, because the background
                        // parse was held off.
                        if (receivedData.Length > 0)
                            lock (receiveCharEvent)
                                parse();// there may be unsolicited results
                    }
                    finally
                    {
                        waitForResponse = false;
                    }
                }
            }
            return messageReferenceNumber;
        }
        #endregion
        #region SendSMSAsync

        /// <summary>
        /// Sends a message asynchronously
        /// </summary>
        /// <param name="DestinationNumber"></param>
        /// <param name="TextMessage"></param>
        public void SendSMSAsync(string DestinationNumber, string TextMessage)
        {
            // The caller's UI culture is passed along, so resource strings on the pool thread use
            // it.
            object[] data = new object[3] { CultureInfo.CurrentUICulture, DestinationNumber, TextMessage };
            WaitCallback callback = delegate(object state)
            {
                int smsReference = SMS_INVALID_REFERENCE_NUMBER;

                object[] data1 = (object[])state;
                Thread.CurrentThread.CurrentUICulture = (CultureInfo)data1[0];
                // Up to SMS_SEND_RETRY_COUNT (5) attempts while no reference number comes back.
                // An exception from SendSMS is logged and counts as a failed attempt.
                int tryNo = SMS_SEND_RETRY_COUNT;
                do
                {
                    try
                    {
                        smsReference = SendSMS((string)data1[1], (string)data1[2]);
                    }
                    catch (Exception ex)
                    {
                        log.Error("Error while sending SMS.", ex);
                    }
                    tryNo--;
                }
                while (smsReference == SMS_INVALID_REFERENCE_NUMBER && tryNo > 0);
                // An extra pause after the last attempt, before the work item ends.
                Thread.Sleep(SMS_SEND_PAUSE); // allow modem to send message
            };
            // Returns at once; the outcome is visible only through MessageStateChanged and the
            // log.
            ThreadPool.QueueUserWorkItem(callback, data);
        }


        public void SendSMSAsync(string DestinationNumber, IList<string> smsList)
        {
            // Cleared on the caller's thread before the work is queued, so +CMTI indications are
            // ignored from now until the last text has been handled.
            reciveSMS = false;
            object[] data = new object[3] { CultureInfo.CurrentUICulture, DestinationNumber, smsList };
            WaitCallback callback = delegate(object state)
            {
                object[] data1 = (object[])state;
                int  tryNo;

                // Texts go out in list order, each with its own budget of five attempts. A text
                // that fails every attempt is skipped, and the next one is still sent.
                foreach (string sms in data1[2] as IList<string>)
                {
                    int smsReference = SMS_INVALID_REFERENCE_NUMBER;
                    tryNo = SMS_SEND_RETRY_COUNT;
                    Thread.CurrentThread.CurrentUICulture = (CultureInfo)data1[0];
                    do
                    {
                        // Checked before every attempt, so setting WaitSend pauses the sequence
                        // between attempts, not inside a SendSMS call.
                        while (whaitSend)
                        {
                            Thread.Sleep(2000);
                        }
                        try
                        {
                            smsReference = SendSMS((string)data1[1], sms);
                        }
                        catch (Exception ex)
                        {
                            log.Error("Error while sending SMS.", ex);
                        }
                        tryNo--;
                    }
                    while (smsReference == SMS_INVALID_REFERENCE_NUMBER && tryNo > 0);
                }

                // Restored when the worker reaches the end of the list; for an empty list this
                // happens right away.
                reciveSMS = true;
            };
            ThreadPool.QueueUserWorkItem(callback, data);
        }

        #endregion
        #region SaveSms

        /// <summary>
        /// Saves the sms message to the prefered message storage. S
        /// et perefered storage with <see cref="SetPreferredMessageStorage"/>
        /// </summary>
        /// <param name="DestinationNumber"></param>
        /// <param name="TextMessage"></param>
        /// <param name="messageStatus"></param>
        /// <returns>Memory index.</returns>
        public int SaveSms(string DestinationNumber, string TextMessage, MessageStatus messageStatus)
        {
            int memoryIndex = SMS_INVALID_REFERENCE_NUMBER;
            lock (this)
            {
                // Same checks as SendSMS, but with no SendingMessage event and no pause.
                throwExceptionIfModemNotSupportsSms();
                int numberOfOctets;
                string pdu = FormatSmsInPdu(DestinationNumber, TextMessage, out numberOfOctets);
                try
                {
                    interpretCommandResponse(SendCommand("AT"));
                    waitForResponse = true;
                    // The status goes out as its integer value; for 20 octets and a status whose
                    // value is 2, the line is AT+CMGW=20,2.
                    writeLine(string.Format(CultureInfo.InvariantCulture, "AT+CMGW={0},{1}", numberOfOctets, (int)messageStatus));
                    string CMGWPromptRegEx = string.Format(CultureInfo.InvariantCulture, @"AT\+CMGW={0},{1}\r\r\n> ", numberOfOctets, (int)messageStatus);
                    Regex promptRegEx = new Regex(CMGWPromptRegEx);
                    // As in SendSMS, the echo and the prompt are left in the buffer for
                    // GetResponse.
                    WaitForResponse(promptRegEx, modemResponseTimeout, false);
                    write(pdu);
                    write(CTRL_Z);
                    CommandResponse response = GetResponse();
                    SmsMessage message = null;
                    bool throwException = true;

                    Exception exInCheck = null;
                    try
                    {
                        throwExceptionOnError(response);
                    }
                    catch (Exception ex)
                    {
                        exInCheck = ex;
                    }

                    // The memory index comes from the +CMGW: line and stays -1 if the reply has
                    // none.
                    message = checkSavedSmsResponse(response);
                    memoryIndex = message.Index;
                    // The captured error is thrown only after the index has been taken; no event
                    // is raised on this path.
                    if (throwException && exInCheck != null)
                    {
                        throw exInCheck;
                    }

                    if (receivedData.Length > 0)
                        lock (receiveCharEvent)
                            parse();// there may be unsolicited results
                }
                finally
                {
                    waitForResponse = false;
                }

            }
            return memoryIndex;
        }

        #endregion
        #region SetPreferredMessageStorage

        /// <summary>
        /// Sets the perefered message storages for Mem1:
        /// </summary>
        /// <param name="mem1"></param>
        public bool SetPreferredMessageStorage(MemoryStorageName mem1)
        {
            throwExceptionIfModemNotSupportsSms();
            // The storage is validated against the names from AT+CPMS=? before anything is sent,
            // and the enum name is sent as the storage string.
            throwIfMemoryStorageNotSupported(MemoryStorageType.mem1, mem1);
            CommandResponse response = SendCommand(string.Format(CultureInfo.InvariantCulture, "+CPMS=\"{0}\"", mem1.ToString()));
            // The reply goes through the +CPMS= branch of interpretCommandResponse, which renames
            // mem1 and refreshes the counts, so later Mem1.Name comparisons see the new storage.
            interpretCommandResponse(response);
            return true;
        }

        #endregion
        #region SetPreferredMessageStorage

        /// <summary>
        /// Sets the perefered message storages for Mem1 and Mem2.
        /// </summary>
        /// <param name="mem1"></param>
        /// <param name="mem2"></param>
        public bool SetPreferredMessageStorage(MemoryStorageName mem1, MemoryStorageName mem2)
        {
            throwExceptionIfModemNotSupportsSms();
            throwIfMemoryStorageNotSupported(MemoryStorageType.mem1, mem1);
            // Each slot is checked against its own list of supported storages.
            throwIfMemoryStorageNotSupported(MemoryStorageType.mem2, mem2);
            CommandResponse response = SendCommand(string.Format(CultureInfo.InvariantCulture, "+CPMS=\"{0}\",\"{1}\"", mem1.ToString(), mem2.ToString()));
            interpretCommandResponse(response);
            return true;
        }

        #endregion
        #region SetPreferredMessageStorage

        /// <summary>
        /// Sets the perefered message storages for all Mem1, Mem2 and Mem3.
        /// </summary>
        /// <param name="mem1"></param>
        /// <param name="mem2"></param>
        /// <param name="mem3"></param>
        public bool SetPreferredMessageStorage(MemoryStorageName mem1, MemoryStorageName mem2, MemoryStorageName mem3)
        {
            throwExceptionIfModemNotSupportsSms();
            throwIfMemoryStorageNotSupported(MemoryStorageType.mem1, mem1);
            throwIfMemoryStorageNotSupported(MemoryStorageType.mem2, mem2);
            throwIfMemoryStorageNotSupported(MemoryStorageType.mem3, mem3);
            CommandResponse response = SendCommand(string.Format(CultureInfo.InvariantCulture, "+CPMS=\"{0}\",\"{1}\",\"{2}\"", mem1.ToString(), mem2.ToString(), mem3.ToString()));
            interpretCommandResponse(response);
            return true;
        }

        #endregion
        #region ListMessages

        /// <summary>
        /// Gets list of all avaliable sms in prefered message storage.
        /// </summary>
        /// <returns></returns>
        public List<SmsMessage> ListMessages(MessageStatus messageStatus)
        {
            throwExceptionIfModemNotSupportsSms();

            List<SmsMessage> messages = new List<SmsMessage>();

            // The status goes out as its integer value.
            CommandResponse commandResponse = SendCommand(string.Format(CultureInfo.InvariantCulture, "+CMGL={0}", (int)messageStatus));
            // Lines are taken in pairs, header then PDU, and the final OK is left over. With two
            // messages the reply has five lines, so i takes 0 and 2 and the loop stops at 4.
            for (int i = 0; i + 1 < commandResponse.Response.Count; i += 2)
            {
                SmsMessage message = new SmsMessage(commandResponse.Response[i], commandResponse.Response[i + 1]);
                // Every message is tagged with the current mem1 storage, which is the one AT+CMGL
                // lists.
                message.MemoryStorage = (MemoryStorageName)Enum.Parse(typeof(MemoryStorageName), mem1.Name);
                messages.Add(message);
            }

            return messages;
        }

        #endregion
        #region ReadMessageFromStorage

        /// <summary>
        /// Reads a message from the memorystorage.
        /// </summary>
        /// <param name="memoryStorage"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public SmsMessage ReadMessageFromStorage(MemoryStorageName memoryStorage, int index)
        {
            // Switches mem1 only when the requested storage differs, comparing the enum name with
            // the stored string.
            if (Mem1.Name != memoryStorage.ToString())
            {
                SetPreferredMessageStorage(memoryStorage);
            } 

            CommandResponse commandResponse = SendCommand(string.Format(CultureInfo.InvariantCulture, "+CMGR={0}", index));
            // Throws a GsmException on an error reply. The reply is not raised through the event,
            // so this call produces no NewMessageReceived.
            throwExceptionOnError(commandResponse);
            // Returns null when the reply has fewer than two lines.
            return parseReadMessage(commandResponse);
        }

        #endregion
        #region DeleteMessageFromStorage

        /// <summary>
        /// Deletes a message from the memoryStorage.
        /// </summary>
        /// <param name="message"></param>
        public void DeleteMessageFromStorage(SmsMessage message)
        {
            // Messages without a storage or without a valid index are ignored, with no modem call.
            if (message.MemoryStorage != MemoryStorageName.None && message.Index != SMS_INVALID_REFERENCE_NUMBER)
            {
                DeleteMessageFromStorage(message.MemoryStorage, message.Index);
            }
        }

        #endregion
        #region DeleteMessageFromStorage

        /// <summary>
        /// Deletes a message from the memoryStorage. 
        /// </summary>
        /// <param name="memoryStorage"></param>
        /// <param name="index"></param>
        public void DeleteMessageFromStorage(MemoryStorageName memoryStorage, int index)
        {
            // Same storage switch as in ReadMessageFromStorage.
            if (Mem1.Name != memoryStorage.ToString())
            {
                SetPreferredMessageStorage(memoryStorage);
            } 
            
            CommandResponse commandResponse = SendCommand(string.Format(CultureInfo.InvariantCulture, "+CMGD={0}", index));
            throwExceptionOnError(commandResponse);
        }
        #endregion
        #region SetMessageStateRead

        /// <summary>
        /// Sets the message state read. Can be used by applicaitions that actually store
        /// messages for future reference.
        /// </summary>
        /// <param name="smsMessage"></param>
        public void SetMessageStateRead(SmsMessage smsMessage)
        {
            if (smsMessage != null)
            {
                // Sends nothing to the modem; only MessageStateChanged listeners are told.
                OnMessageStateChanged(new MessageStateChangedEventArgs(smsMessage, MessageState.Read));
            }
        }

        #endregion
        #endregion
        #region Private Methods
        private string readExisting()
        {
            // Reads only when bytes are waiting and returns an empty string otherwise, so callers
            // can use the length as a has-data test.
            string existing = serialPort.BytesToRead > 0 ? serialPort.ReadExisting() : string.Empty;
            logData("Received data", existing);
            return existing;
        }
        private void writeLine(string text)
        {
            logData("Sending", text);
            // NewLine is "\r", so the command ends with a CR.
            serialPort.WriteLine(text);
        }
        private void write(string text)
        {
            logData("Sending", text);
            serialPort.Write(text);
        }
        private void discardIncomingBuffer()
        {
            // Empties receivedData and newlyReceivedData, logging whatever is dropped;
            // newlyReceivedData is emptied under its own lock.
            if (receivedData.Length > 0)
            {
                logData("Discarding received Data", receivedData.ToString());
                receivedData.Remove(0, receivedData.Length);
            }
            if (newlyReceivedData.Length > 0)
            {
                lock (newlyReceivedData)
                {
                    logData("Discarding newly received Data", newlyReceivedData.ToString());
                    newlyReceivedData.Remove(0, newlyReceivedData.Length);
                }
            }
        }
        private void logData(string action, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Empty text is skipped. Logged text has the PIN masked and is passed through
                // ReplaceWithVisibleChars.
                log.DebugFormat("{0}: {1}", action, hidePin(text).ReplaceWithVisibleChars());
            }
        }
        private static string hidePin(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // Keeps the "+CPIN=" prefix and replaces the rest of that line, so AT+CPIN="1234" is
            // logged as AT+CPIN=***.
            return regexPinCommand.Replace(text, "$1***");
        }

        #region Reset helpers

        /// <summary>
        /// Resets all stored information about the modem.
        /// </summary>
        private void resetStoredInformation()
        {
            // Forces SupportedMessageStorage to query the modem again.
            supportedMessageStorages = null;

            mem1 = null;
            mem2 = null;
            mem3 = null;
        }

        #endregion
        #region Read ModemInfo, MemoryStorage ...

        private void readInfo()
        {
            try
            {
                // throwException is false for each query, so error replies are only logged; the
                // catch below also absorbs timeouts. Only the +CGSN reply changes state, by
                // filling Imei; the other replies are only logged.
                interpretCommandResponse(SendCommand("+CGMI"), false); // manufacturer
                interpretCommandResponse(SendCommand("+CGMM"), false);
                interpretCommandResponse(SendCommand("+CGMR"), false);
                interpretCommandResponse(SendCommand("+CGSN"), false); 
                interpretCommandResponse(SendCommand("+GMI"), false); // manufacturer
                interpretCommandResponse(SendCommand("+GMM"), false);
                interpretCommandResponse(SendCommand("+GMR"), false);
                interpretCommandResponse(SendCommand("+GSN"), false); 
                interpretCommandResponse(SendCommand("+XGENDATA"), false); 
            }
            catch (Exception ex)
            {
                log.Error("Error while reading modem info", ex);
            }
        }

        private void readMemoryStorageInforamtion()
        {
            // Fills mem1 to mem3 from the +CPMS? reply.
            interpretCommandResponse(SendCommand("+CPMS?"));
        }
        private void readSupportedMemoryStorage()
        {
            // Fills supportedMessageStorages from the +CPMS=? reply.
            interpretCommandResponse(SendCommand("+CPMS=?"));
        }

        #endregion

        private void throwExceptionIfNotConnected()
        {
            // Checks only the port, not deviceRemoved.
            if (!serialPort.IsOpen)
            {
                throw new ApplicationException(Properties.Resources.NotConnectedToModem);
            }
        }
        /// <summary>
        /// Checks if modem is ready to handle commands.
        /// </summary>
        private void throwExceptionIfModemNotReady()
        {
            throwExceptionIfNotConnected();
            // If modem is not ready an exception is thrown in GetResponse()
        }
        private void throwExceptionIfModemNotSupportsSms()
        {
            throwExceptionIfModemNotReady();
            // IsValidGsmModem repeats the open-port check and adds the +GCAP result; smsModeMo
            // comes from the selected SMS service.
            if (!(IsValidGsmModem && smsModeMo))
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.ModemDoesNotSupportSmsSending,
                    PortName));
            }
        }
        private void throwIfMemoryStorageNotSupported(MemoryStorageType memType, MemoryStorageName memName)
        {
            // Relies on supportedMessageStorages having been filled; the dictionary indexer throws
            // KeyNotFoundException when the slot is missing.
            if (!supportedMessageStorages[memType].Contains(memName.ToString()))
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.ExceptionMemoryStorageNotSupported, memName, memType));
            }
        }

        #region Format SMS for sending in PDU
        
        /// <summary>
        /// Formats a sms message in PDU.
        /// </summary>
        /// <param name="destinationNumber"></param>
        /// <param name="textMessage"></param>
        /// <param name="numberOfOctets"></param>
        /// <returns></returns>
        public static string FormatSmsInPdu(string destinationNumber, string textMessage, out int numberOfOctets)
        {
            log.DebugFormat("Formating SMS message: {0} to be sent to number: {1}", textMessage, destinationNumber);
            StringBuilder pduBuilder = new StringBuilder();
            // "00" is a zero-length SMSC field, so the modem uses its own stored service centre;
            // its two characters are excluded from the octet count.
            string smsc = smsCenterInformation();
            pduBuilder.Append(smsc);
            pduBuilder.Append(smsSubmitFirstOctet());
            pduBuilder.Append("00"); // message reference is set 0 for modem to assign message reference number
            // Number of digits in the destination, not counting '+'.
            pduBuilder.Append(lengthOfAddress(destinationNumber));
            pduBuilder.Append(typeOfAddress(destinationNumber));
            // The destination digits without '+', passed through ToSemiOctets.
            pduBuilder.Append(destinationNumber.TrimStart('+').ToSemiOctets());
            pduBuilder.Append("00"); // protocol identifier
            pduBuilder.Append("00"); // data coding scheme
            pduBuilder.Append(validityPeriod());
            string septetsHexLength;
            // User data as septet-packed octets; the length field placed before it is the
            // character count in hex.
            string encodedUserData = pduUserDataFromString(textMessage, out septetsHexLength);
            pduBuilder.Append(septetsHexLength);
            pduBuilder.Append(encodedUserData);
            // The octet count leaves out the SMSC field, as AT+CMGS and AT+CMGW expect. A PDU
            // string of 34 hex characters with the 2-character SMSC field gives (34 - 2) / 2 = 16.
            numberOfOctets = (pduBuilder.Length - smsc.Length) / 2;
            log.DebugFormat("Formated message length: {0} PDU string: {1}", numberOfOctets, pduBuilder);
            return pduBuilder.ToString();
        }

        #region SMS PDU parts

        private static string smsCenterInformation()
        {
            return "00"; 
        }
        private static string smsSubmitFirstOctet()
        {
            StringBuilder octet = new StringBuilder();
            octet.Append(0); // RP = 0
            octet.Append(0); // UDHI = 0
            octet.Append(requestStatusReport ? 1 : 0); // SRR=0 SMS STATUS REPORT is not requested, SRR = 1 Report is requested. 
            octet.Append(1); // VPF = 10 relative validity period
            octet.Append(0); // VPF
            octet.Append(0); // RD = 0
            octet.Append(0); // MTI = 01 SMS-SUBMIT
            octet.Append(1); // MTI
            // The eight digits are read as binary: 00010001 is 17, shown as "11", and with a
            // status report requested 00110001 is 49, shown as "31".
            int numSmsSubmitOctet = Convert.ToInt32(octet.ToString(), 2);
            string s = Convert.ToString(numSmsSubmitOctet, 16);
            // The fourth digit is always 1, so the value is at least 16 and already has two hex
            // digits.
            if (s.Length == 1)
            {
                s = "0" + s;
            }
            return s;
        }
        private static string lengthOfAddress(string address)
        {
            // The digit count in lowercase hex, zero-padded: "+123456789012" has 12 digits, which
            // gives "c" and then "0c".
            string s = Convert.ToString(address.TrimStart('+').Length, 16);
            if (s.Length == 1)
            {
                s = '0' + s;
            }
            return s;
        }
        private static string typeOfAddress(string address)
        {
            StringBuilder octet = new StringBuilder();
            octet.Append('1'); // no extension
            // A leading '+' or more than 10 digits counts as an international number.
            if (address.StartsWith("+") || address.TrimStart('+').Length > 10)
            {
                octet.Append("001"); // international number
            }
            else
            {
                octet.Append("010"); // national number
            }
            octet.Append("0001"); // ISDN/telephone numbering plan.
            // "10010001" is 0x91 and "10100001" is 0xA1, returned as "91" or "a1".
            int numAdressOctet = Convert.ToInt32(octet.ToString(), 2);
            string s = Convert.ToString(numAdressOctet, 16);
            if (s.Length == 1)
            {
                s = "0" + s;
            }
            return s;
        }
        private static string validityPeriod()
        {
            // Fixed relative validity octet, paired with the relative VPF bits set in
            // smsSubmitFirstOctet.
            return "8F";
        }
        private static string pduUserDataFromString(string textMessage, out string septetsCount)
        {
            int charCount;
            List<int> septets = textMessage.SeptetsFromString(out charCount);
            // More than 160 characters throws before any hex is built.
            if (charCount > maxMessageLength)
            {
                throw new ApplicationException(Properties.Resources.MessageTextToLong);
            }
            // The character count in lowercase hex: 160 gives "a0", and 5 gives "5", which is
            // padded to "05".
            septetsCount = Convert.ToString(charCount, 16);
            if (septetsCount.Length == 1)
            {
                septetsCount = '0' + septetsCount;
            }
            return septets.OctetsFromSeptets();
        }
        #endregion

        #endregion

        private void onATCommandResponse(CommandResponse commandResponse)
        {
            // Runs subscribers synchronously on the parsing thread, inside whatever locks the
            // parse caller holds. Because of the constructor's subscription,
            // interpretCommandResponse runs here, and its exceptions propagate back into parse.
            if (atCommandResponse != null)
            {
                atCommandResponse(this, new ATCommandResponseEventArgs(commandResponse));
            }
        }
        private void parse()
        {
            // Consumes all buffered data and raises every complete response as an event instead of
            // returning it.
            parse(false);
        }
        /// <summary>
        /// Cuts complete responses off the front of receivedData. A buffer that starts with AT is
        /// an echoed command: the lines after the echo are collected until one is OK or an error,
        /// and unsolicited lines belonging to other commands are raised separately on the way.
        /// Otherwise the first line is a bare error, an unsolicited result (+CMT takes the next
        /// line as its PDU), a bare OK or an echo-less +CPIN line, or it is skipped up to the next
        /// AT. With parseSingle set, the first echoed reply, bare error or bare OK is returned;
        /// otherwise each one is raised and the loop runs while data remains.
        /// </summary>
        private CommandResponse parse(bool parseSingle)
        {
            CommandResponse commandResponse = null;
            string strReceivedData;
            int cmdBeginIndex;
            int cmdEndIndex;
            string potentialCommand = "";
            string tempBuffer;

            // wait is set whenever a step needs more data than the buffer holds.
            bool wait = false;
            List<string> collectedResponses = new List<string>();

            do
            {
                // Reads the port directly as well, so parsing progresses even when no DataReceived
                // event comes.
                tempBuffer = readExisting();

                if (wait && tempBuffer.Length == 0)
                {
                    // Blocks until a new chunk arrives or modemResponseTimeout passes. On a
                    // timeout it tries to skip ahead to the next "AT", and if there is none it
                    // gives up and leaves the data in place.
                    if (!WaitForAnyResponse(modemResponseTimeout))
                    {
                        if (receivedData.Length > 0 && !trimStart(ref receivedData))
                        {
                            log.ErrorFormat("Cannot parse: >{0}<", receivedData.ToString().ReplaceWithVisibleChars());
                            break;
                        }
                    }
                }

                if (tempBuffer.Length > 0)
                {
                    receivedData.Append(tempBuffer);
                }

                strReceivedData = receivedData.ToString();

                cmdEndIndex = -1;
                cmdBeginIndex = -1;
                potentialCommand = "";
                wait = false;

                // Start response is "AT"
                if (strReceivedData.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
                {
                    // The echo ends at the first CR; potentialCommand keeps the echo with that CR,
                    // for example "AT+CPMS?\r".
                    cmdBeginIndex = strReceivedData.IndexOf('\r');
                    if (cmdBeginIndex != -1)
                    {
                        cmdBeginIndex++;
                        potentialCommand = strReceivedData.Substring(0, cmdBeginIndex);
                    }

                    if (cmdBeginIndex != -1)
                    {
                        // cmdEndIndex marks the CR LF that opens the first response line; from
                        // here on it points at the start of the next unread line.
                        cmdEndIndex = strReceivedData.IndexOf("\r\n", cmdBeginIndex);
                    }

                    if (cmdEndIndex > 0)
                    {
                        // Text between the echo's CR and that CR LF is logged but left in the
                        // buffer.
                        if (!strReceivedData.Substring(cmdBeginIndex).StartsWith("\r\n"))
                        {
                            log.ErrorFormat("Cannot parse: >{0}<", strReceivedData.Substring(cmdBeginIndex, cmdEndIndex - cmdBeginIndex).ReplaceWithVisibleChars());
                        }

                        // Collects the lines of this one command until the last collected line is
                        // OK or an error.
                        collectedResponses = new List<string>();
                        do
                        {
                            tempBuffer = readExisting();

                            if (wait && tempBuffer.Length == 0)
                            {
                                // Leaves the inner loop when nothing more arrives within the
                                // timeout.
                                if (!WaitForAnyResponse(modemResponseTimeout))
                                {
                                    break;
                                }
                            }

                            if (tempBuffer.Length > 0)
                            {
                                receivedData.Append(tempBuffer);
                            }


                            wait = false;
                            cmdBeginIndex = -1;
                            strReceivedData = receivedData.ToString();

                            if (strReceivedData.Length > cmdEndIndex && strReceivedData.Substring(cmdEndIndex).StartsWith("\r\n"))
                            {
                                // A '>' right after the CR LF is the +CMGS/+CMGW prompt.
                                // Everything from there to Ctrl-Z, including the echoed PDU,
                                // becomes one line, which checkSendSmsResponse and
                                // checkSavedSmsResponse recognize by its "\r\n> " start.
                                if (strReceivedData.Length > cmdEndIndex + 2 && strReceivedData[cmdEndIndex + 2] == '>')
                                {
                                    // in case of "> " we should parse everything until CTRL+Z as one string
                                    cmdBeginIndex = strReceivedData.IndexOf(CTRL_Z, cmdEndIndex + 2);
                                    if (cmdBeginIndex > 0)
                                    {
                                        // Points one past the Ctrl-Z, so the line includes it.
                                        cmdBeginIndex++;
                                    }
                                    else
                                    {
                                        // maybe some error response
                                        cmdBeginIndex = strReceivedData.IndexOf("\r\n", cmdEndIndex + 2);
                                        // No Ctrl-Z yet. If a line end follows the prompt, the
                                        // text up to it is stored, for example an error the modem
                                        // sent instead of taking the PDU, and scanning continues
                                        // from that line end.
                                        if (cmdBeginIndex != -1)
                                        {
                                            collectedResponses.Add(strReceivedData.Substring(cmdEndIndex, cmdBeginIndex - cmdEndIndex));
                                            cmdEndIndex = strReceivedData.IndexOf("\r\n", cmdBeginIndex);
                                            continue;
                                        }
                                    }

                                }
                                if (cmdBeginIndex == -1)
                                {
                                    // find next complete respons (even if there is "\r\n>")
                                    cmdBeginIndex = strReceivedData.IndexOf("\r\n", cmdEndIndex + 2);
                                    // Adding 2 makes the line include its closing CR LF, as in
                                    // "\r\nOK\r\n".
                                    if (cmdBeginIndex > 0)
                                    {
                                        cmdBeginIndex += 2;
                                    }
                                }
                                if (cmdBeginIndex > 0)
                                {
                                    // Four characters means an empty line, CR LF CR LF: the first
                                    // pair is skipped, and the second becomes the start of the
                                    // next line.
                                    if (strReceivedData.Substring(cmdEndIndex, cmdBeginIndex - cmdEndIndex).Length == 4)
                                    {
                                        cmdEndIndex += 2;
                                        // wait for more responses
                                    }
                                    else
                                    {
                                        string command = strReceivedData.Substring(cmdEndIndex, cmdBeginIndex - cmdEndIndex);
                                        // An unsolicited line is split off only when its command
                                        // name differs from the echoed one. "\r\n+CREG: 0,1\r\n"
                                        // after "AT+CREG?\r" stays in the reply, while the same
                                        // line after "AT+CMGF=0\r" is raised on its own.
                                        if (isUnsolicitedResult(command)
                                            && getExtendedCommandName(potentialCommand) != getExtendedCommandName(command))
                                        {
                                            commandResponse = new CommandResponse(command, new List<string>());
                                            onATCommandResponse(commandResponse);
                                            // The raised line stays in receivedData until the
                                            // whole reply is removed at the end.
                                            cmdEndIndex = cmdBeginIndex;
                                            // wait for more responses
                                        }
                                        else
                                        {
                                            collectedResponses.Add(strReceivedData.Substring(cmdEndIndex, cmdBeginIndex - cmdEndIndex));
                                            cmdEndIndex = cmdBeginIndex;
                                            // wait for more responses
                                        }
                                    }
                                }
                                else
                                {
                                    // The line is not complete yet, so parsing waits for more
                                    // data.
                                    wait = true;
                                }
                            }
                            else
                            {
                                // in this case we might have received hmm... something messed up: end of line missing (i.e. some unsolicited result)
                                if (collectedResponses.Count > 0 && strReceivedData.Length > cmdEndIndex && strReceivedData.Substring(cmdEndIndex - 2).StartsWith("\r\n"))
                                {
                                    // Handles a line that follows the previous one without its own
                                    // leading CR LF. After "\r\n+CMGS: 5\r\n" directly followed by
                                    // "OK\r\n", stepping back two characters lets the next pass
                                    // take "\r\nOK\r\n".
                                    cmdEndIndex -= 2; // go back for one line
                                    // wait for more responses
                                }
                                else
                                {
                                    wait = true;
                                }
                            }
                        }
                        while (collectedResponses.Count == 0 || !commandTerminated(collectedResponses[collectedResponses.Count - 1]));
                    }
                    else
                    {
                        // The echo or its first line end is incomplete, so parsing waits and
                        // restarts the outer loop.
                        wait = true;
                        continue;
                    }

                    if (collectedResponses.Count > 0 && commandTerminated(collectedResponses[collectedResponses.Count - 1]))
                    {
                        // Removes the echo and every line up to the end of the terminating line,
                        // including unsolicited lines that were already raised.
                        receivedData.Remove(0, cmdBeginIndex);
                        commandResponse = new CommandResponse(potentialCommand, collectedResponses);
                        if (parseSingle)
                        {
                            // In single mode, the first complete command reply is returned and any
                            // later data stays buffered.
                            return commandResponse;
                        }
                        onATCommandResponse(commandResponse);
                    }
                }
                else // Unsolicited result code
                {
                    if (strReceivedData.Length > 2)
                    {
                        // Lines without an echo start with CR LF, so the search for the line end
                        // starts at index 2; potentialCommand then includes the closing CR LF.
                        cmdEndIndex = strReceivedData.IndexOf("\r\n", 2);
                    }
                    if (cmdEndIndex != -1)
                    {
                        cmdEndIndex += 2;
                        potentialCommand = strReceivedData.Substring(0, cmdEndIndex);
                    }
                    // A bare error line becomes a response with an empty command, so a waiting
                    // GetResponse receives it.
                    if (commandError(potentialCommand))
                    {
                        receivedData.Remove(0, cmdEndIndex);
                        collectedResponses.Add(potentialCommand);
                        commandResponse = new CommandResponse(string.Empty, collectedResponses);
                        if (parseSingle)
                        {
                            return commandResponse;
                        }
                        onATCommandResponse(commandResponse);
                    }
                    else if (isUnsolicitedResult(potentialCommand))
                    {
                        // The line is removed before the event is raised, so handlers that send
                        // commands of their own, as the +CMTI handler does, find a buffer without
                        // it.
                        receivedData.Remove(0, cmdEndIndex);
                        strReceivedData = receivedData.ToString();
                        collectedResponses = new List<string>();
                        // For +CMT, the next line is the message PDU; it is attached as the single
                        // response line and removed from the buffer.
                        if (regexCmt.IsMatch(potentialCommand))
                        {
                            // add PDU data or what ever comes next
                            cmdEndIndex = strReceivedData.IndexOf("\r\n");
                            if (cmdEndIndex != -1)
                            {
                                collectedResponses.Add(strReceivedData.Substring(0, cmdEndIndex));
                                receivedData.Remove(0, cmdEndIndex + 2);
                            }
                            else
                            {
                                wait = true;
                                continue;
                            }
                        }
                        commandResponse = new CommandResponse(potentialCommand, collectedResponses);
                        onATCommandResponse(commandResponse);
                    }
                    else if (strReceivedData.StartsWith(OK))
                    {
                        // A bare OK becomes a response with an empty command.
                        receivedData.Remove(0, OK.Length);
                        collectedResponses = new List<string>();
                        collectedResponses.Add(OK);
                        commandResponse = new CommandResponse(string.Empty, collectedResponses);
                        if (parseSingle)
                        {
                            return commandResponse;
                        }
                        onATCommandResponse(commandResponse);
                    }
                    else if (Regex.IsMatch(potentialCommand, @"^\r\n\+CPIN", RegexOptions.Compiled | RegexOptions.CultureInvariant))
                    {
                        // An echo-less +CPIN line gets a synthetic "AT+CPIN?\r" echo in front of
                        // it, so the next pass parses it as a reply to AT+CPIN? and the +CPIN?
                        // branch of interpretCommandResponse handles it.
                        receivedData.Insert(0, "AT+CPIN?\r");
                    }
                    else
                    {
                        // Anything else is dropped up to the next "AT". If there is none, the data
                        // is logged and parsing stops with it still buffered.
                        if (receivedData.Length > 0 && !trimStart(ref receivedData))
                        {
                            log.ErrorFormat("Cannot parse >{0}<", receivedData.ToString().ReplaceWithVisibleChars());
                            break;
                        }
                    }
                }
            }
            while (receivedData.Length > 0);

            // The last response built, or null when nothing complete was found.
            return commandResponse;
        }

        private bool isUnsolicitedResult(string command)
        {
            // check for extended command name. i.e. +CMTI: "SM",2
            int index = command.IndexOf('+');
            // For "\r\n+CMTI: \"SM\",2\r\n" the name checked is "+CMTI"; "\r\nRING\r\n" has no '+'
            // and is trimmed to "RING".
            int colonIndex = command.IndexOf(':');
            if (index >= 0 && colonIndex >= 0)
            {
                command = command.Substring(index, colonIndex - index);
                if (unsolicitedCommandsList.Contains(command))
                {
                    return true;
                }
            }
            else
            {
                if (unsolicitedCommandsList.Contains(command.Trim('\r', '\n')))
                {
                    return true;
                }
            }
            return false;
        }
        private bool commandTerminated(string command)
        {
            // OK is compared case-insensitively after trimming CR and LF, and any error form also
            // ends a reply.
            if (command.Trim('\r', '\n').Equals("OK", StringComparison.OrdinalIgnoreCase) || commandError(command))
            {
                return true;
            }
            return false;
        }
        private bool commandError(string command)
        {
            // Recognizes plain ERROR as well as the +CMS and +CME error forms.
            if (command.Trim('\r', '\n').Equals("ERROR", StringComparison.OrdinalIgnoreCase)
                || regexCmsError.IsMatch(command)
                || regexCmeError.IsMatch(command))
            {
                return true;
            }
            return false;
        }
        private bool trimStart(ref StringBuilder stringBuilder)
        {
            string receivedData = stringBuilder.ToString();
            // The search starts at index 1, which skips an "AT" at the very start, so a buffer
            // that begins with a broken echo still advances.
            int nextCommandIndex = this.nextCommandIndex(receivedData);
            if (nextCommandIndex != -1)
            {
                log.ErrorFormat("Discarding received data: >{0}<", stringBuilder.ToString().Substring(0, nextCommandIndex).ReplaceWithVisibleChars());
                // Everything before the next "AT" is logged and dropped.
                stringBuilder.Remove(0, nextCommandIndex);
                return true;
            }
            // Returns false and leaves the buffer unchanged when no later "AT" exists.
            return false;
        }
        private int nextCommandIndex(string str)
        {
            // Case-insensitive search; returns -1 when no further "AT" exists.
            int index = str.IndexOf("AT", 1, StringComparison.OrdinalIgnoreCase);

            return index;
        }
        #region AT Response Interpretation

        #region Common

        private void checkModemCaps(List<string> responses)
        {
            string s;
            bool isValid = false;
            for (int i = 0; i < responses.Count; i++)
            {
                s = responses[i];
                // Any line containing "+CGSM" marks the modem as GSM-capable; otherwise the method
                // throws, and Connect wraps that as an initialization failure.
                if (s.Contains("+CGSM"))
                {
                    isValid = true;
                }
            }

            if (isValid)
            {
                isValidGsmModem = true;
            }
            else
            {
                throw new ApplicationException(string.Format(CultureInfo.InvariantCulture,
                    Properties.Resources.ModemNotValidGsmModem,
                    PortName));
            }
        }
        private void checkSupportedMessageServices(List<string> responses)
        {
            // Both flags are reset first. For "+CSMS: (0,1)" the list in parentheses is parsed,
            // and both flags become true.
            smsService0Supported = false;
            smsService1Supported = false;
            Match m;
            Regex regex = new Regex(@"\+CSMS:\ ?\((?<services>.*)\)");
            List<int> list;
            foreach (string s in responses)
            {
                if (regex.IsMatch(s))
                {
                    m = regex.Match(s);
                    list = Parser.ParseIntList(m.Groups["services"].Value);
                    if (list.Contains(0))
                    {
                        smsService0Supported = true;
                    }
                    if (list.Contains(1))
                    {
                        smsService1Supported = true;
                    }
                }
            }
        }
        private void checkSupportedSmsModes(List<string> responses)
        {
            bool mt = false;
            bool mo = false;
            bool bm = false;
            Match m;
            // For "+CSMS: 1,1,1" all three flags become true. The last matching line wins, and
            // with no match all three end up false.
            Regex regex = new Regex(@"\+CSMS:\ ?(?<mt>\d),\ ?(?<mo>\d),\ ?(?<bm>\d)");
            foreach (string s in responses)
            {
                if (regex.IsMatch(s))
                {
                    m = regex.Match(s);
                    mt = m.Groups["mt"].Value == "1";
                    mo = m.Groups["mo"].Value == "1";
                    bm = m.Groups["bm"].Value == "1";
                }
            }
            // Assigned after the loop, so the fields always reflect this reply.
            smsModeMt = mt;
            smsModeMo = mo;
            smsModeBm = bm;
        }
        #endregion

        #region GetResponse Thread Signaling

        /// <summary>
        /// Waits until we receive expected response pattern from modem and for that time
        /// doesn't read port's response queue. If pattern is not received within timeout time
        /// we get Timeout exception.
        /// Internal use only.
        /// </summary>
        /// <param name="expectedResponseFormat"></param>
        /// <param name="timeout"></param>
        /// <param name="remove"></param>
        public void WaitForResponse(Regex expectedResponseFormat, int timeout, bool remove)
        {
            // Used while a "> " prompt is awaited. The regex is tested against the raw
            // receivedData, and parse is not run, so the echo stays in the buffer for the
            // GetResponse call that follows. roundTimeout is the time left of the total timeout.
            // Monitor.Wait waits at most 100 ms a round; when no DataReceived pulse came (Mono raises
            // none), the port is read directly, and the rounds go on until the timeout is spent.
            // A TimeoutException is thrown once nothing more arrives.
            DateTime start = DateTime.Now;
            int roundTimeout = timeout;
            bool read;
            do
            {
                lock (receiveCharEvent)
                {
                    // Checked first in every round, so a prompt already in the buffer returns at
                    // once.
                    if (expectedResponseFormat.IsMatch(receivedData.ToString()))
                    {
                        if (remove)
                        {
                            Match m = expectedResponseFormat.Match(receivedData.ToString());
                            receivedData.Remove(0, m.Length);
                            // removed response for this call
                        }
                        return;
                    }
                    // If an error arrives instead of the prompt, parse(true) takes it off the
                    // buffer and throwExceptionOnError throws a GsmException, which ends the wait.
                    if (commandError(receivedData.ToString()))
                    {
                        CommandResponse commandResponse = parse(true);
                        throwExceptionOnError(commandResponse);
                    }

                    if (roundTimeout > 0)
                    {
                        read = Monitor.Wait(receiveCharEvent, Math.Min(roundTimeout, 100));
                        // Worked example: with a 30000 ms timeout and 12000 ms elapsed, the time
                        // left is 18000 ms. Once the result is 0 or less, the loop ends at the
                        // next check.
                        roundTimeout = timeout - (int)(DateTime.Now - start).TotalMilliseconds;
                        if (!read)
                        {
                            read = tryRead();
                        }
                    }
                    else
                    {
                        read = false;
                    }
                }
            } while (read || roundTimeout > 0);
            throw new TimeoutException();
        }

        /// <summary>
        /// Waits for response from modem and parses it.
        /// Internal use only.
        /// </summary>
        /// <returns></returns>
        public CommandResponse GetResponse()
        {
            return GetResponse(modemResponseTimeout);
        }

        /// <summary>
        /// Waits for response from modem and parses it.
        /// Internal use only.
        /// </summary>
        /// <returns></returns>
        public CommandResponse GetResponse(int timeout)
        {
            CommandResponse commandResponse = null;

            // Each round parses under receiveCharEvent. Monitor.Wait must be called with that lock
            // held, and it releases the lock while waiting, so serialPort_DataReceived can append
            // data and pulse.
            DateTime start = DateTime.Now;
            int roundTimeout = timeout;
            bool read;

            do
            {
                lock (receiveCharEvent)
                {
                    // parse(true) can itself wait up to modemResponseTimeout when a reply is only
                    // partly received, so one call can take longer than timeout.
                    commandResponse = parse(true);
                    if (commandResponse != null)
                    {
                        return commandResponse;
                    }

                    if (roundTimeout > 0)
                    {
                        // Waits at most 100 ms; when no pulse came, tryRead reads the port
                        // directly.
                        read = Monitor.Wait(receiveCharEvent, Math.Min(roundTimeout, 100));
                        // roundTimeout is the time left: with a timeout of 30000 ms and 30100 ms
                        // elapsed it becomes negative, and once a round also reads nothing the
                        // loop ends in a TimeoutException. A timeout of 0 or less allows a single
                        // pass of parse.
                        roundTimeout = timeout - (int)(DateTime.Now - start).TotalMilliseconds;
                        if (!read)
                        {
                            read = tryRead();
                        }
                    }
                    else
                    {
                        read = false;
                    }
                }
            }
            while (read || roundTimeout > 0);
            throw new TimeoutException();
        }

        /// <summary>
        /// Waits for anay response from modem and discard it.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public bool WaitForAnyResponse(int timeout)
        {
            DateTime start = DateTime.Now;
            int roundTimeout = timeout;
            bool read;
            do
            {
                lock (receiveCharEvent)
                {
                    // A non-empty newlyReceivedData means a chunk arrived since it was last
                    // emptied. It is consumed here; the data itself is already in receivedData.
                    if (newlyReceivedData.Length > 0)
                    {
                        newlyReceivedData.Remove(0, newlyReceivedData.Length);
                        return true;
                    }

                    if (roundTimeout > 0)
                    {
                        read = Monitor.Wait(receiveCharEvent, Math.Min(roundTimeout, 100));
                        roundTimeout = timeout - (int)(DateTime.Now - start).TotalMilliseconds;
                        if (!read)
                        {
                            read = tryRead();
                        }
                    }
                    else
                    {
                        read = false;
                    }
                }
            }
            while (read || roundTimeout > 0);

            // Returns false after the full timeout passes with no new chunk.
            return false;
        }
        private bool  tryRead()
        {
            // Same steps as the DataReceived handler, so both paths feed receivedData and
            // newlyReceivedData in the same way; callers hold receiveCharEvent.
            newlyReceivedData.Remove(0, newlyReceivedData.Length);
            newlyReceivedData.Append(readExisting());
            if (newlyReceivedData.Length > 0)
            {
                receivedData.Append(newlyReceivedData);                
                return true;
            }
            return false;
        }

        #endregion

        private object interpretCommandResponse(CommandResponse commandResponse)
        {
            // The one-argument form throws on error replies.
            return interpretCommandResponse(commandResponse, true);
        }
        private object interpretCommandResponse(CommandResponse commandResponse, bool throwException)
        {
            log.Info("Received: " + hidePin(commandResponse.GetFormatedString()));
            Exception exInCheck = null;

            try
            {
                // The error is held instead of thrown, so the branch below still runs and the
                // +CMGS and +CPMS=? branches can decide about throwing.
                throwExceptionOnError(commandResponse);
            }
            catch (Exception ex)
            {
                exInCheck = ex;
                log.Error("Command error.", ex);
            }

            // Normalizes the key: "AT+CPMS?\r" becomes "+CPMS?", and an unsolicited "\r\n+CMTI:
            // \"SM\",3\r\n" becomes "+CMTI: \"SM\",3".
            string command = commandResponse.Command.Trim('\r', '\n');
            if (command.StartsWith("AT", StringComparison.OrdinalIgnoreCase))
            {
                command = command.Substring(2, command.Length - 2);
            }

            #region Extended and manufacturer commands

            if (command.Equals("+GCAP", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    checkModemCaps(commandResponse.Response);
                }
            } // End AT+GCAP
            else if (command.Equals("+CMGF=0", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    // True only when the first line is exactly the framed OK.
                    pduModeSet = commandResponse.Response[0] == OK;
                }
            } // EN AT+CMGF=0
            else if (command.Equals("+CSMS=?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    checkSupportedMessageServices(commandResponse.Response);
                }
            } // End AT+CSM=?
            else if (command.StartsWith("+CSMS=", StringComparison.OrdinalIgnoreCase))
            {
                // This StartsWith test comes after the exact "+CSMS=?" test, so it only sees
                // replies to AT+CSMS=0 or AT+CSMS=1.
                if (exInCheck == null)
                {
                    checkSupportedSmsModes(commandResponse.Response);
                }
            } // End AT+CSM=x
            else if (command.StartsWith("+CMGS=", StringComparison.OrdinalIgnoreCase))
            {
                SmsMessage message = null;
                // Raises MessageStateChanged, and the handler's ThrowException choice replaces
                // throwException.
                message = checkSendSmsResponse(commandResponse, exInCheck, out throwException);
            } // End AT+CMGS=
            else if (command.Equals("+CPMS?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseCurrentPreferredMessageStorage(commandResponse);
                }
            } // End AT+CPMS?
            else if (command.Equals("+CPMS=?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    // A successful reply resets the busy-retry budget.
                    retriesCount = 0;
                    parseSupportedMessageStorage(commandResponse);
                }
                else if (exInCheck is GsmException)
                {
                    GsmException gsmException = exInCheck as GsmException;
                    // On error 517 the command is sent again after sleeping modemResponseTimeout,
                    // recursively through SendCommand; with the default 30000 ms, six retries can
                    // wait three minutes. A failed retry throws from the inner call; once the
                    // inner call returns, the outer call does not throw.
                    if (gsmException.Code == 517 && retriesCount <= SMS_SEND_RETRY_COUNT)
                    {
                        Thread.Sleep(modemResponseTimeout);
                        retriesCount++;                        
                        interpretCommandResponse(SendCommand("+CPMS=?")); // modem was busy
                        throwException = false;
                    }
                }
            } // End AT+CPMS=?
            else if (command.StartsWith("+CPMS=", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    // Updates the storage names and counts from the sent command and its reply.
                    parseSettedMessageStorage(commandResponse);
                }
            } // End AT+CPMS=
            else if (command.Equals("+CNMI?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseCurrentMessageIndication(commandResponse);
                }
            } // End AT+CNMI?
            else if (command.Equals("+CNMI=?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseSupportedMessageIndication(commandResponse);
                }
            } // End AT+CNMI=?
            else if (command.StartsWith("+CMTI:", StringComparison.OrdinalIgnoreCase))
            {
                // Stored-message indications are read and announced only while no list send is
                // running.
                if (exInCheck == null && reciveSMS)
                {
                    parseIncomingMessageStored(commandResponse);
                }
            }// End +CMTI:
            else if (command.StartsWith("+CMT:", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseIncomingMessageStoredDirect(commandResponse);
                }
            } // End +CMT
            else if (command.StartsWith("+CMGR=", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    // Only replies to AT+CMGR that arrive through the event path reach this
                    // branch; ReadMessageFromStorage gets its reply back from SendCommand instead.
                    OnNewMessageReceived(parseReadMessage(commandResponse));
                }
            } // End +CMGR=
            else if (command.Equals("+CPIN?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseCheckPinStatus(commandResponse);
                }
            } // End +CPIN?
            else if (command.Equals("+CREG?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseNetworkRegistrationStatus(commandResponse);

                    // Wait while modem searches for network
                    int searchTries = SMS_SEND_RETRY_COUNT;
                    // Polls again while the modem is searching, up to five times with ReadTimeout
                    // (or 5 s) between polls; with a ReadTimeout of 2000 ms that adds up to 10 s.
                    // These replies are parsed for the status only.
                    while (networkRegistrationStatus == NetworkRegistrationStatus.Not_Registered_Searching && searchTries-- > 0)
                    {
                        Thread.Sleep(ReadTimeout > 0 ? ReadTimeout : SMS_SEND_PAUSE);
                        CommandResponse response = SendCommand("+CREG?");
                        parseNetworkRegistrationStatus(response);
                    }
                }
            } // End of +CREG?
            else if (command.StartsWith("+CREG:", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseNetworkRegistrationStatus(commandResponse);
                }
            } // End +CREG:
            else if (command.Equals("+CGSN", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseIMEI(commandResponse);
                }
            } // End of +CGSN
            else if (command.Equals("+CNMA=?", StringComparison.OrdinalIgnoreCase))
            {
                if (exInCheck == null)
                {
                    parseSupportedNewMessageAcknowledgement(commandResponse);
                }
            } // End +CNMA=?
            #endregion

            #region Throwing exception if need it

            if (exInCheck != null && throwException)
            {
                // An error for any command containing "AT+CPIN" disconnects and shows a message
                // box instead of throwing; other errors are rethrown unless throwException was
                // cleared.
                if(commandResponse.Command.Contains("AT+CPIN"))
                {
                    //error connecting modem
                    Disconnect();
                    MessageBox.Show(String.Format("Incorrectly PIN code for modem connected to port {0} ", SerialPort.PortName));

                }
                else throw exInCheck;
            }
            #endregion;
            // Every path that does not throw returns null.
            return null;
        }
        /// <summary>
        /// Throws exception if there is an Error responses in queue.
        /// </summary>
        /// <param name="commandResponse"></param>
        private void throwExceptionOnError(CommandResponse commandResponse)
        {
            Match m;
            int  errNo = 0;
            // Scans the lines in order and throws on the first error line; lines that are neither
            // OK nor an error are ignored.
            for (int i = 0; i < commandResponse.Response.Count; i++)
            {
                if (commandResponse.Response[i] == OK)
                {
                    continue;
                }
                else if (regexCmsError.IsMatch(commandResponse.Response[i]))
                {
                    // "+CMS ERROR: 42" gives a GsmException with code 42; the CME case below works
                    // the same way.
                    m = regexCmsError.Match(commandResponse.Response[i]);
                    errNo = int.Parse(m.Groups["error"].Value, CultureInfo.InvariantCulture);
                    throw new GsmException(errNo);
                }
                else if (regexCmeError.IsMatch(commandResponse.Response[i]))
                {
                    m = regexCmeError.Match(commandResponse.Response[i]);
                    errNo = int.Parse(m.Groups["error"].Value, CultureInfo.InvariantCulture);
                    throw new GsmException(errNo);
                }
                else if (commandResponse.Response[i] == ERROR)
                {
                    // A plain ERROR has no code of its own, so it gets the fixed value 500.
                    throw new GsmException(500);
                }

            }
        }

        private SmsMessage checkSendSmsResponse(CommandResponse commandResponse, Exception ex, out bool throwException)
        {
            int messageReferenceNumber = SMS_INVALID_REFERENCE_NUMBER;
            Regex regex = new Regex(@"\+CMGS:\ ?(?<mr>\d+)");
            Match match;
            SmsMessage message = null;
            for (int i = 0; i < commandResponse.Response.Count; i++)
            {
                // The prompt line holds the echoed PDU after the four characters "\r\n> "; the
                // Ctrl-Z is stripped before the text becomes an SmsMessage.
                if (commandResponse.Response[i].StartsWith("\r\n> "))
                {
                    string messageText = commandResponse.Response[i].Substring(4, commandResponse.Response[i].Length - 4);
                    if (messageText.EndsWith("\x1A"))
                    {
                        messageText = messageText.Substring(0, messageText.Length - 1);
                    }
                    message = new SmsMessage(messageText);
                }
                if (regex.IsMatch(commandResponse.Response[i]))
                {
                    match = regex.Match(commandResponse.Response[i]);
                    // "+CMGS: 42" gives reference 42.
                    messageReferenceNumber = Int32.Parse(match.Groups["mr"].Value, CultureInfo.InvariantCulture);
                }
            }
            // Without a prompt line there is no message object; the event is still raised, with a
            // null message.
            if (message != null)
            {
                message.Index = messageReferenceNumber;
            }
            log.InfoFormat("Sent SMS: message reference = {0}", messageReferenceNumber);
            MessageState messageState;
            // The state is Sent when no error was captured and Unsent otherwise; the exception
            // travels in the event arguments.
            if (ex == null)
            {
                messageState = MessageState.Sent;
            }
            else
            {
                messageState = MessageState.Unsent;
            }
            MessageStateChangedEventArgs e = new MessageStateChangedEventArgs(message, messageState, ex);
            OnMessageStateChanged(e);
            // The handler's choice replaces the caller's throwException value.
            throwException = e.ThrowException;
            return message;
        }
        private SmsMessage checkSavedSmsResponse(CommandResponse commandResponse)
        {
            int memoryIndex = SMS_INVALID_REFERENCE_NUMBER;
            Regex regex = new Regex(@"\+CMGW:\ ?(?<mr>\d+)");
            Match match;
            SmsMessage message = null;
            for (int i = 0; i < commandResponse.Response.Count; i++)
            {
                if (commandResponse.Response[i].StartsWith("\r\n> "))
                {
                    string messageText = commandResponse.Response[i].Substring(4, commandResponse.Response[i].Length - 4);
                    if (messageText.EndsWith("\x1A")) // Strip ^Z char
                    {
                        messageText = messageText.Substring(0, messageText.Length - 1);
                    }
                    message = new SmsMessage(messageText);
                }
                if (regex.IsMatch(commandResponse.Response[i]))
                {
                    match = regex.Match(commandResponse.Response[i]);
                    // The memory index comes from "+CMGW: n".
                    memoryIndex = Int32.Parse(match.Groups["mr"].Value, CultureInfo.InvariantCulture);
                }
            }
            // The message object comes from the prompt line, as in checkSendSmsResponse.
            message.Index = memoryIndex;
            log.InfoFormat("Saved SMS: message reference = {0}", memoryIndex);
            return message;
        }
        private void parseCurrentPreferredMessageStorage(CommandResponse commandResponse)
        {
            // Expects all three slots: +CPMS: "SM",3,20,"SM",3,20,"SM",3,20 gives three
            // MemoryStorage objects named SM, each with 3 used of 20. Each name must be exactly
            // two word characters.
            Regex regex = new Regex(@"\+CPMS:\ ?""(?<mem1>\w{2})"",\ ?(?<used1>\d+),\ ?(?<total1>\d+),\ ?""(?<mem2>\w{2})"",\ ?(?<used2>\d+),\ ?(?<total2>\d+),\ ?""(?<mem3>\w{2})"",\ ?(?<used3>\d+),\ ?(?<total3>\d+)");
            Match match;
            for (int i = 0; i < commandResponse.Response.Count; i++)
            {
                if (regex.IsMatch(commandResponse.Response[i]))
                {
                    match = regex.Match(commandResponse.Response[i]);
                    mem1 = new MemoryStorage(MemoryStorageType.mem1, match.Groups["mem1"].Value, int.Parse(match.Groups["used1"].Value, CultureInfo.InvariantCulture), int.Parse(match.Groups["total1"].Value, CultureInfo.InvariantCulture));
                    mem2 = new MemoryStorage(MemoryStorageType.mem2, match.Groups["mem2"].Value, int.Parse(match.Groups["used2"].Value, CultureInfo.InvariantCulture), int.Parse(match.Groups["total2"].Value, CultureInfo.InvariantCulture));
                    mem3 = new MemoryStorage(MemoryStorageType.mem3, match.Groups["mem3"].Value, int.Parse(match.Groups["used3"].Value, CultureInfo.InvariantCulture), int.Parse(match.Groups["total3"].Value, CultureInfo.InvariantCulture));
                }
            }
        }
        private void parseSupportedMessageStorage(CommandResponse commandResponse)
        {
            string s = "\r\n+CPMS:";
            // A new dictionary replaces the old one before parsing.
            supportedMessageStorages = new Dictionary<MemoryStorageType, List<string>>();
            for (int i = 0; i < commandResponse.Response.Count; i++)
            {
                if (commandResponse.Response[i].StartsWith(s))
                {
                    string line = commandResponse.Response[i].Substring(s.Length);
                    // For (\"SM\",\"ME\"),(\"SM\",\"ME\"),(\"SM\") followed by CR LF, splitting on
                    // parentheses and spaces gives the three quoted groups plus separating "," and
                    // "\r\n" pieces, which the loop below removes.
                    List<string> lineList = new List<string>(line.Split(new char[] { '(', ')', ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    for (int j = 0; j < lineList.Count; j++)
                    {
                        if (lineList[j] == "," || lineList[j] == "\r\n")
                        {
                            lineList.RemoveAt(j--);
                        }
                    }
                    List<string> li;
                    // Each remaining group is split on commas and quotes and stored under slot j,
                    // cast to MemoryStorageType in order; exactly three groups are expected.
                    for (int j = 0; j < 3; j++)
                    {
                        li = new List<string>(lineList[j].Split(new char[] { ',', '"' }, StringSplitOptions.RemoveEmptyEntries));
                        supportedMessageStorages[(MemoryStorageType)j] = li;
                    }

                }
            }
        }
        private void parseSettedMessageStorage(CommandResponse commandResponse)
        {
            string settedCommand = "AT+CPMS=";
            if (commandResponse.Command.StartsWith(settedCommand, StringComparison.OrdinalIgnoreCase))
            {

                // Names come from the sent command, not from the reply: "AT+CPMS=\"ME\",\"SM\"\r"
                // renames mem1 to ME and mem2 to SM and leaves mem3 unchanged.
                string line = commandResponse.Command.Substring(settedCommand.Length);
                string[] mems = line.Split(new char[] { '"', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (mems.Length > 0)
                {
                    mem1.Name = mems[0];
                }
                if (mems.Length > 1)
                {
                    mem2.Name = mems[1];
                }
                if (mems.Length > 2)
                {
                    mem3.Name = mems[2];
                }
                string s = "\r\n+CPMS:";
                string t;
                string[] li;
                int j = 0;
                foreach (string response in commandResponse.Response)
                {
                    if (response.StartsWith(s, StringComparison.OrdinalIgnoreCase))
                    {
                        t = response.Substring(s.Length);
                        li = t.Split(new char[] { ' ', ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                        // Counts are taken only when the reply lists exactly six numbers, such as
                        // "+CPMS: 3,20,5,30,5,30".
                        if (li.Length == 6)
                        {
                            mem1.Used = int.Parse(li[j++], CultureInfo.InvariantCulture);
                            mem1.Total = int.Parse(li[j++], CultureInfo.InvariantCulture);
                            mem2.Used = int.Parse(li[j++], CultureInfo.InvariantCulture);
                            mem2.Total = int.Parse(li[j++], CultureInfo.InvariantCulture);
                            mem3.Used = int.Parse(li[j++], CultureInfo.InvariantCulture);
                            mem3.Total = int.Parse(li[j++], CultureInfo.InvariantCulture);
                        }

                    }
                }
            }
        }
        private void parseCurrentMessageIndication(CommandResponse commandResponse)
        {
            foreach (string line in commandResponse.Response)
            {
                // Every response line is handed to MessageIndication, which keeps what it
                // recognizes.
                messageIndication.ParseCurrent(line);
            }
        }
        private void parseSupportedMessageIndication(CommandResponse commandResponse)
        {
            foreach (string line in commandResponse.Response)
            {
                messageIndication.ParseSupported(line);
            }
        }
        private void parseIncomingMessageStored(CommandResponse commandResponse)
        {
            // "+CMTI: \"SM\",3" gives storage SM and index 3.
            Regex regex = new Regex(@"\+CMTI:\ ?""(?<mem>.{2})"",\ ?(?<index>\d+)");
            if (regex.IsMatch(commandResponse.Command))
            {
                Match m = regex.Match(commandResponse.Command);
                string memory = m.Groups["mem"].Value;
                int index = Int32.Parse(m.Groups["index"].Value, CultureInfo.InvariantCulture);
                // Reads the message with nested commands on the parsing thread; Enum.Parse throws
                // if the storage name is not a MemoryStorageName member.
                SmsMessage message = ReadMessageFromStorage((MemoryStorageName)Enum.Parse(typeof(MemoryStorageName), memory), index);

                OnNewMessageReceived(message);
            }
        }
        private void parseIncomingMessageStoredDirect(CommandResponse commandResponse)
        {
            if (regexCmt.IsMatch(commandResponse.Command) && commandResponse.Response.Count > 0)
            {
                Match m = regexCmt.Match(commandResponse.Command);
                // The header and its PDU line together build the message.
                SmsMessage message = new SmsMessage(commandResponse.Command, commandResponse.Response[0]);
                // Under service 1, messages other than class 2 are acknowledged with AT+CNMA
                // before listeners hear of them.
                if (smsService == 1 && message.SmsMessageClass != SmsMessageClass.Class2)
                {
                    sendNewMessageAcknowledgmet(1);
                }
                OnNewMessageReceived(message);
            }
        }
        /// <summary>
        /// Reads stors message from memory.
        /// </summary>
        /// <param name="commandResponse"></param>
        /// <returns></returns>
        private SmsMessage parseReadMessage(CommandResponse commandResponse)
        {
            Regex regex = new Regex(@"AT\+CMGR=(?<index>\d+)");

            if (regex.IsMatch(commandResponse.Command) && commandResponse.Response.Count > 1)
            {
                Match m = regex.Match(commandResponse.Command);
                // The index comes from the echoed command, and the storage from the current mem1.
                int index = Int32.Parse(m.Groups["index"].Value, CultureInfo.InvariantCulture);
                // The first response line is the header and the second is the PDU.
                SmsMessage message = new SmsMessage(commandResponse.Response[0], commandResponse.Response[1]);
                message.MemoryStorage = (MemoryStorageName)Enum.Parse(typeof(MemoryStorageName), mem1.Name);
                message.Index = index;
                return message;
            }
            return null;
        }
        private void parseSupportedNewMessageAcknowledgement(CommandResponse commandResponse)
        {
            // Takes the text inside the first parentheses; "+CNMA: (0,1)" gives 0 and 1 through
            // Parser.ParseIntList, and the last matching line wins.
            Regex regex = new Regex(@"\+CNMA:\ ?\((?<n>[^\)]*)\)");
            Match m;
            foreach (string line in commandResponse.Response)
            {
                if (regex.IsMatch(line))
                {
                    m = regex.Match(line);
                    supportedCnmaNs = Parser.ParseIntList(m.Groups["n"].Value);
                }
            }
        }
        private void setAditionalInitialization()
        {
            try
            {
                // Failures are only logged.
                setNewMessageIndication(newMessageIndication);
            }
            catch (Exception ex)
            {
                log.Error("Error while setting aditional modem parameters", ex);
            }
        }
        private void setNewMessageIndication(bool set)
        {
            int mode = 2;
            int mt = 1;
            int bm = 0;
            int ds = 0;
            // Both queries run even when routing is off, so messageIndication is refreshed on
            // every call.
            interpretCommandResponse(SendCommand("+CNMI=?")); // Query supported message indications
            interpretCommandResponse(SendCommand("+CNMI?")); // Query current message indications
            // AT+CNMI=2,1,0,0 is sent only when routing is wanted, the current values differ, and
            // every value is among the supported ones. Turning routing off sends nothing, so the
            // modem keeps its current setting.
            if (newMessageIndication && (messageIndication.Mode != mode || messageIndication.Mt != mt || messageIndication.Bm != bm || messageIndication.Ds != ds))
            {
                if (messageIndication.SupMode.Contains(mode) && messageIndication.SupMt.Contains(mt) && messageIndication.SupBm.Contains(bm) && messageIndication.SupDs.Contains(ds))
                {
                    // mode = 2 => buffer unsolicited result codes in TA when ME reserved and send unsolicited result codes diretly when streaming state. When ready again notify TE through unsolicited result code.
                    // mt = 1 => SMS-DELIVERs are routed directly to TE using unsolicited result code: +CMT: <oa>,<scts>
                    // bm = 0 => no broadcast message indications
                    // ds = 0 => no status report indications

                    interpretCommandResponse(SendCommand(string.Format(CultureInfo.InvariantCulture, "+CNMI={0},{1},{2},{3}", mode, mt, bm, ds)));
                }
                else
                {
                    log.Error("Modem does not support required new message indication parameters, new message indication will be not available");
                }
            }
        }
        private void parseCheckPinStatus(CommandResponse commandResponse)
        {
            Regex regex = new Regex(@"\+CPIN:\ ?(?<code>[^\r\n]*)");
            Match match;
            foreach (string response in commandResponse.Response)
            {
                if (regex.IsMatch(response))
                {
                    match = regex.Match(response);
                    string simStatus = match.Groups["code"].Value;
                    pinStatus = simStatus;
                    // "+CPIN: READY" needs no action.
                    if (!simStatus.Equals("READY", StringComparison.OrdinalIgnoreCase))
                    {
                        SimPinRequiredEventArgs e = new SimPinRequiredEventArgs(simStatus);
                        // A handler must fill in Pin; without it the method throws
                        // ApplicationException, which fails Connect.
                        OnSimPinRequired(e);
                        if (string.IsNullOrEmpty(e.Pin))
                        {
                            throw new ApplicationException(string.Format(CultureInfo.InvariantCulture,
                                Properties.Resources.SimPinRequiredFormat, simStatus));
                        }
                        // PUK states also need NewPin, and both values are sent as
                        // AT+CPIN="puk","new".
                        if (simStatus.Equals("SIM PUK", StringComparison.OrdinalIgnoreCase)
                            || simStatus.Equals("SIM PUK2", StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(e.NewPin))
                            {
                                throw new ApplicationException(Properties.Resources.NewPinNotProvided);
                            }
                            interpretCommandResponse(SendCommand(string.Format(CultureInfo.InvariantCulture, "+CPIN=\"{0}\",\"{1}\"", e.Pin, e.NewPin)));
                            // Gives the modem waitAfterPinEntered milliseconds after the entry
                            // before the next command.
                            Thread.Sleep(waitAfterPinEntered);
                        }
                        else
                        {
                            interpretCommandResponse(SendCommand(string.Format(CultureInfo.InvariantCulture, "+CPIN=\"{0}\"", e.Pin)));
                            Thread.Sleep(waitAfterPinEntered); // Wait while modem is ready
                        }
                    }
                }
            }
        }
        private void parseNetworkRegistrationStatus(CommandResponse commandResponse)
        {
            Regex regex = new Regex(@"\+CREG:\ ?(?<n>\d*),\ ?(?<stat>\d*)(,\ ?(?<lac>[^\,]*),\ ?(?<ci>.*))?");
            Match match;
            int status;
            foreach (string response in commandResponse.Response)
            {
                if (regex.IsMatch(response))
                {
                    match = regex.Match(response);
                    // For "+CREG: 0,1" stat is 1, which is cast to the enum; a stat that fails to
                    // parse keeps the previous status.
                    if (int.TryParse(match.Groups["stat"].Value, out status))
                    {
                        networkRegistrationStatus = (NetworkRegistrationStatus)status;
                    }
                }
            }
        }


        private string getExtendedCommandName(string commandLine)
        {
            // "AT+CMGS=20\r" and "\r\n+CMGS: 42\r\n" both give "CMGS"; text without '+' gives
            // null.
            Regex regex = new Regex(@"\+(?<command>\w*)");
            if (regex.IsMatch(commandLine))
            {
                Match m = regex.Match(commandLine);
                return m.Groups["command"].Value;
            }
            return null;
        }

        private void parseIMEI(CommandResponse commandResponse)
        {
            // At each position the alternation tries a run of 16 digits, then 15, then 14.
            Regex regex = new Regex(@"(?<imei>\d{16})|(?<imei>\d{15})|(?<imei>\d{14})");
            Match match;
            foreach (string response in commandResponse.Response)
            {
                if (regex.IsMatch(response))
                {
                    match = regex.Match(response);
                    // TryParse sets imei to 0 when parsing fails; lines without such a digit run
                    // leave imei unchanged.
                    long.TryParse(match.Groups["imei"].Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out imei);
                }
            }
        }
        private void sendNewMessageAcknowledgmet(int n)
        {
            string s;
            // The numbered form is used only when n is nonzero and was listed by AT+CNMA=?;
            // otherwise the plain AT+CNMA is sent.
            if (n != 0 && supportedCnmaNs.Contains(n))
            {
                s = "+CNMA=" + n;
            }
            else
            {
                s = "+CNMA";
            }
            interpretCommandResponse(SendCommand(s));
        }
        #endregion
        #region Event Handling

        #region OnConnectionStateChanged

        /// <summary>
        /// Inform clients that the execution state of the current GSM modem's changed.
        /// </summary>
        protected void OnConnectionStateChanged()
        {
            if (connectionStateChanged != null)
            {
                connectionStateChanged(this, new EventArgs());
            }
        }

        #endregion
        #region OnMessageStateChanged

        /// <summary>
        /// Called when message state changes.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnMessageStateChanged(MessageStateChangedEventArgs e)
        {
            if (messageStateChanged != null)
            {
                messageStateChanged(this, e);
            }
        }
        #endregion
        #region OnNewMessageReceived

        /// <summary>
        /// Called when when new message is received.
        /// </summary>
        /// <param name="message"></param>
        protected void OnNewMessageReceived(SmsMessage message)
        {
            // Null messages, such as parseReadMessage produces for a short reply, are not
            // announced.
            if (newMessageReceived != null && message != null)
            {
                newMessageReceived(this, new MessageEventArgs(message));
            }
        }

        #endregion
        #region OnSendingMessage

        protected bool OnSendingMessage()
        {
            if (sendingMessage != null)
            {
                // All handlers share one CancelEventArgs object, so the Cancel value left by the
                // last handler decides.
                System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
                sendingMessage(this, e);
                return e.Cancel;
            }
            return false;
        }

        #endregion
        #region OnSimPinRequired

        /// <summary>
        /// Called when sim pin code required.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSimPinRequired(SimPinRequiredEventArgs e)
        {
            if (simPinRequired != null)
            {
                simPinRequired(this, e);
            }
        }

        #endregion
        #region SerialPorts events

        #region serialPort_PinChanged
        void serialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            log.DebugFormat("PinChanged: {0}.", e.EventType);
            switch (e.EventType)
            {
                case SerialPinChange.DsrChanged:
                    {
                        if (serialPort.IsOpen)
                        {
                            try
                            {
                                // DSR going low is taken as the modem becoming unavailable, and
                                // the connection is closed.
                                if (!serialPort.DsrHolding)// modem became unavailable
                                {
                                    Disconnect();
                                }
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                // modem was removed
                                log.Error("After DsrChanged. Disconnecting.", ex);
                                try
                                {
                                    // Reading DsrHolding can throw UnauthorizedAccessException;
                                    // the connection is then closed anyway, and any further
                                    // failure is ignored.
                                    Disconnect();
                                }
                                catch { }
                            }
                            catch (Exception ex)
                            {
                                log.Error("After DsrChanged.", ex);
                            }
                        }
                    }

                    break;
            }
        }
        #endregion

        #region serialPort_ErrorReceived

        void serialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            log.ErrorFormat("Serial port Error received: {0}.", e.EventType);
        }
        #endregion
        #region serialPort_DataReceived

        void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Event threads do not carry the creator's culture, so it is set here for resource
            // strings used while handling.
            Thread.CurrentThread.CurrentUICulture = uiCulture;

			try
			{				
			    switch (e.EventType)
			    {
				    case SerialData.Chars:
					    lock (receiveCharEvent)
					    {
						    // Replaces the last-chunk buffer, appends it to the main buffer and
						    // wakes one waiter, all under the lock, so waiters see consistent
						    // buffers.
						    newlyReceivedData.Remove(0, newlyReceivedData.Length);
						    newlyReceivedData.Append(readExisting());
						    receivedData.Append(newlyReceivedData);
						    Monitor.Pulse(receiveCharEvent);
					    }
					    // When no caller is reading its own reply, a pool work item parses the
					    // buffer and raises events. It takes lock(this) before receiveCharEvent,
					    // in the same order as SendCommand, so it waits for any running command to
					    // finish.
					    if (!waitForResponse)
						    ThreadPool.QueueUserWorkItem(delegate(object state)
						    {
							    Thread.CurrentThread.CurrentUICulture = (CultureInfo)state;
							    try
							    {
								    lock (this)
								    {
									    lock (receiveCharEvent)
									    {
										    parse();
									    }
								    }
							    }
							    catch (Exception ex)
							    {
								    log.Error("In serialPort_DataReceived.", ex);
							    }
						    }, uiCulture);
					    break;
				    // End-of-file notifications are ignored.
				    case SerialData.Eof:
					    break;
			    }                
            }
            catch(Exception ex)
            {
                log.Error("Error in DataReceived", ex);
            }
        }
        #endregion

        #region SMS_atCommandResponse

        private void SMS_atCommandResponse(object sender, ATCommandResponseEventArgs e)
        {
            // Every raised response is interpreted with throwing enabled. Exceptions travel back
            // through parse to its caller, which for the background worker means a logged error.
            interpretCommandResponse(e.CommandResponse);
        }
        #endregion

        #endregion
        #endregion
        #endregion
    }

}
