/*
 * A splash form that reads the device configuration asynchronously and keeps the outcome for its
 * caller. The constructor first reads the device status from the shared GpsSerialPort instance. If
 * the device is waiting for a PIN or PUK, it asks the user for it and sends it before the form's
 * controls are built. Loading subscribes to the port's progress and completion events, showing the
 * form starts the read, and closing unsubscribes. The completion handler stores the event
 * arguments in Result and closes the form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Mapping.GUI;

namespace GH1x00Configurator.Configuration
{
   public partial class SplashRecvForm : AsyncOpSplashForm
    {
        #region fields

       /// <summary>
       /// Null until the completion event arrives, so a form closed before then leaves Result null.
       /// </summary>
       private ConfigurationReceivedEventArgs _result;
       /// <summary>
       /// The status is read once in the constructor, so later changes on the device are not
       /// reflected here or in Identified.
       /// </summary>
       private GHStatus _initialGHStatus;

        #endregion

       #region overrides

       protected override void Dispose(bool disposing)
       {
           if (disposing && components != null)
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       #endregion

       #region Component Designer generated code

       private System.ComponentModel.IContainer components = null;

       private void InitializeComponent()
       {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashRecvForm));
           this.SuspendLayout();
           // 
           // Label
           // 
           this.Label.AccessibleDescription = null;
           this.Label.AccessibleName = null;
           resources.ApplyResources(this.Label, "Label");
           this.Label.Font = null;
           // 
           // ProgressBar
           // 
           this.ProgressBar.AccessibleDescription = null;
           this.ProgressBar.AccessibleName = null;
           resources.ApplyResources(this.ProgressBar, "ProgressBar");
           this.ProgressBar.BackgroundImage = null;
           this.ProgressBar.Font = null;
           // 
           // SplashRecvForm
           // 
           this.AccessibleDescription = null;
           this.AccessibleName = null;
           resources.ApplyResources(this, "$this");
           this.BackgroundImage = null;
           this.Font = null;
           this.Icon = null;
           this.Name = "SplashRecvForm";
           this.ResumeLayout(false);
           this.PerformLayout();

       }

       #endregion
       
        #region constructor

       public SplashRecvForm()
        {
            _initialGHStatus = GpsSerialPort.Instance.GetGHStatus();

            // Any other status value, including Undefined, skips both prompts.
            switch (_initialGHStatus.GHPinStatus)
            {
                case GHPinStatus.WaitingForPin:
                    {
                        string pin = string.Empty;

                        using (EnterGHPinForm form = new EnterGHPinForm(_initialGHStatus.LeftRetryCount))
                        {
                            // Cancelling or closing the dialog leaves pin empty, so nothing is
                            // sent to the device.
                            if (form.ShowDialog(Parent) == DialogResult.OK)
                                pin = form.Pin;
                        }

                        if (!string.IsNullOrEmpty(pin))
                        {
                            bool isSuccessful = GpsSerialPort.Instance.SetPin(pin);
                        }
                    }
                    break;
                case GHPinStatus.WaitingForPuk:
                    {
                        string puk = string.Empty;
                        using (EnterGHPukForm form = new EnterGHPukForm())
                        {
                            if (form.ShowDialog(Parent) == DialogResult.OK)
                                puk = form.Puk;
                        }

                        // As with the PIN, an empty PUK from a cancelled dialog is not sent.
                        if (!string.IsNullOrEmpty(puk))
                        {
                            bool isSuccessful = GpsSerialPort.Instance.SetPuk(puk);
                        }
                    }
                    break;
            }

            InitializeComponent();
        }

        #endregion

        #region properties

       public ConfigurationReceivedEventArgs Result
       {
           get
           {
               return _result;
           }
       }

       /// <summary>
       /// True when the device answered the status read made when the form was created.
       /// </summary>
       public bool Identified
       {
           get { return _initialGHStatus != null && _initialGHStatus.GHPinStatus != GHPinStatus.Undefined; }
       }

        #endregion

        #region event handlers

       protected override void OnLoad(EventArgs e)
       {
           base.OnLoad(e);

           // Subscribing here, before OnShown starts the read, ensures that no progress or
           // completion event from that read is missed.
           GpsSerialPort.Instance.ConfigurationReceived += new ConfigurationReceivedEventHandler(Instance_ConfigurationReceived);
           GpsSerialPort.Instance.ConfigurationProgressChanged += new ProgressChangedEventHandler(Instance_ConfigurationProgressChanged);
       }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            GpsSerialPort.Instance.ReadConfigurationAsync(Guid.NewGuid());
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // A new delegate over the same target and method compares equal, so this removes the
            // handler added in OnLoad.
            GpsSerialPort.Instance.ConfigurationReceived -= new ConfigurationReceivedEventHandler(Instance_ConfigurationReceived);
            GpsSerialPort.Instance.ConfigurationProgressChanged -= new ProgressChangedEventHandler(Instance_ConfigurationProgressChanged);
        }

        void Instance_ConfigurationProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws if the percentage lies outside the bar's Minimum to Maximum
            // range.
            this.ProgressBar.Value = e.ProgressPercentage;
        }

        void Instance_ConfigurationReceived(object sender, ConfigurationReceivedEventArgs e)
        {
            _result = e;

            // This blocks the thread that raised the event for half a second before the form
            // closes.
            System.Threading.Thread.Sleep(500);
            this.Close();
        }
        #endregion
    }
}
