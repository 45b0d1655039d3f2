/*
 * Shows three data-forwarding groups on three tabs and lets callers treat them as one
 * configuration section. The constructor gathers each tab's first child into a list, in tab order.
 * Initialize hands each group its matching DataConfig record, and GetMessages collects one message
 * per group; ClearChanges and ReadOnly pass through to every group. Switching tabs raises
 * ConfigControlChanged with the group on the newly selected tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
  /// <summary>
  /// Holds three data-forwarding groups, one per tab; each tab's first child is taken as its group
  /// control.
  /// </summary>
  public class Data2TabsUserControl : UserControl, IConfigContainer
  {
    /// <summary>
    /// Filled once by the constructor; ConfigControls returns this same list object, so a change
    /// made through that property changes the list held here.
    /// </summary>
    private List<IConfigControl> _configControls;
    /// <summary>
    /// Single shared instance is created on first access; the public constructor still allows
    /// separate copies.
    /// </summary>
    private static Data2TabsUserControl _instance;

    private System.ComponentModel.IContainer components = null;

    private Label configGroupLabel;
    private Label separatorLabel;
    private TabControl tabControl;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private TabPage tabPage3;
    private Data2GroupUserControl data2GroupUserControl1;
    private Data2GroupUserControl data2GroupUserControl2;
    private Data2GroupUserControl data2GroupUserControl3;

    public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;
    public Data2TabsUserControl()
    {
      InitializeComponent();
      _configControls = new List<IConfigControl>();

      // Fixed at construction; the tab order gives the order of the groups.
      foreach (TabPage tabPage in tabControl.TabPages)
      {
        // A tab whose first child is some other kind of control is skipped, so the list can hold
        // fewer than three groups.
        Data2GroupUserControl data2GroupUC = tabPage.Controls[0] as Data2GroupUserControl;
        if (data2GroupUC != null)
        {
          _configControls.Add(data2GroupUC);
        }
      }
    }

    public static Data2TabsUserControl Instance
    {
      get
      {
        if (_instance == null)
        {
          _instance = new Data2TabsUserControl();
        }


        return _instance;
      }
    }

    #region IConfigBase Members

    public void Initialize(ConfigMessages configMessages)
    {
      if (configMessages != null)
      {
        foreach (TabPage tab in tabControl.TabPages)
        {
          // The groups are initialized only when at least three messages are given; otherwise they
          // keep their current values.
          if (configMessages.Count >= 3)
          {
            Data2GroupUserControl data2GroupUserControl = tab.Controls[0] as Data2GroupUserControl;
            if (data2GroupUserControl != null)
            {
              // Each tab takes the DORD record whose number matches its InternalNumber (0, 1, 2),
              // not the tab position.
              ConfigMessage confiMessage = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.DataConfig, data2GroupUserControl.InternalNumber);
              data2GroupUserControl.Initialize(confiMessage);
            }
          }
        }
      }

    }

    /// <summary>
    /// Groups are read in tab order, one message each; a tab without a group adds nothing, so the
    /// result can hold fewer than three messages.
    /// </summary>
    public ConfigMessages GetMessages()
    {
      ConfigMessages messages = new ConfigMessages();

      foreach (TabPage tlTab in tabControl.TabPages)
      {
        Data2GroupUserControl data2GroupControl = tlTab.Controls[0] as Data2GroupUserControl;
        if (data2GroupControl != null)
        {
          messages.Add(data2GroupControl.GetMessage());
        }
      }

      return messages;
    }

    /// <summary>
    /// Every group drops its own pending edits; this control keeps no edit state of its own.
    /// </summary>
    public void ClearChanges()
    {
      foreach (TabPage tlTab in tabControl.TabPages)
      {
        Data2GroupUserControl data2GroupControl = tlTab.Controls[0] as Data2GroupUserControl;
        if (data2GroupControl != null)
        {
          data2GroupControl.ClearChanges();
        }
      }
    }
    
    public bool ReadOnly
    {
      get
      {
        // Reports read-only only when every group is read-only; with no groups it returns true.
        bool readOnly = true;
        foreach (TabPage tlTab in tabControl.TabPages)
        {
          Data2GroupUserControl data2GroupControl = tlTab.Controls[0] as Data2GroupUserControl;
          if (data2GroupControl != null)
          {
            readOnly &= data2GroupControl.ReadOnly;
          }
        }

        return readOnly;
      }
      // The same value goes to every group, so after setting false the getter returns false as
      // long as at least one group exists.
      set
      {
        foreach (TabPage tlTab in tabControl.TabPages)
        {
          Data2GroupUserControl data2GroupControl = tlTab.Controls[0] as Data2GroupUserControl;
          if (data2GroupControl != null)
          {
            data2GroupControl.ReadOnly = value;
          }
        }
      }
    }
    /// <summary>
    /// Nothing is built here, because the three groups are already created in InitializeComponent.
    /// </summary>
    public void BuildControls()
    { }

    /// <summary>
    /// A fixed keyword, the same for all three tabs.
    /// </summary>
    public string HelpKeyword
    {
      get { return "Data"; }
    }
    #endregion

    /// <summary>
    /// The group on the selected tab, or null when that tab has no child or its first child is not
    /// an IConfigControl.
    /// </summary>
    public IConfigControl ActiveConfigControl
    {
      get
      {
        // SelectedTab is null when there are no tabs, so this would throw before the count check.
        if (tabControl.SelectedTab.Controls.Count > 0)
        {
          return tabControl.SelectedTab.Controls[0] as IConfigControl;
        }
        else return null;
      }
    }

    public List<IConfigControl> ConfigControls
    {
      get { return _configControls; }
    }

    /// <summary>
    /// Raised only when a handler is attached; this container is passed as the sender.
    /// </summary>
    protected void OnConfigControlChanged(IConfigControl configControl)
    {
      if (ConfigControlChanged != null)
      {
        ConfigControlChanged(this, new ConfigControlChangedEventArgs(configControl));
      }
    }

    /// <summary>
    /// The newly selected group is reported only when the tab's first child is an IConfigControl.
    /// </summary>
    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (tabControl.SelectedTab.Controls.Count > 0)
      {
        IConfigControl activeControl = tabControl.SelectedTab.Controls[0] as IConfigControl;
        if (activeControl != null)
        {
          OnConfigControlChanged(activeControl);
        }
      }
    }

    /// <summary>
    /// InitializeComponent never assigns components, so it stays null here and only the base
    /// disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// The InternalNumber values set here (0, 1, 2) are the record numbers Initialize looks up. The
    /// tabs are added in this order, and the constructor's list follows that order.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Data2TabsUserControl));
      this.configGroupLabel = new System.Windows.Forms.Label();
      this.separatorLabel = new System.Windows.Forms.Label();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.data2GroupUserControl1 = new Data2GroupUserControl();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.data2GroupUserControl2 = new Data2GroupUserControl();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.data2GroupUserControl3 = new Data2GroupUserControl();
      this.tabControl.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.SuspendLayout();
      // 
      // configGroupLabel
      // 
      resources.ApplyResources(this.configGroupLabel, "configGroupLabel");
      this.configGroupLabel.Name = "configGroupLabel";
      // 
      // separatorLabel
      // 
      this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.separatorLabel, "separatorLabel");
      this.separatorLabel.Name = "separatorLabel";
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tabPage1);
      this.tabControl.Controls.Add(this.tabPage2);
      this.tabControl.Controls.Add(this.tabPage3);
      resources.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.data2GroupUserControl1);
      resources.ApplyResources(this.tabPage1, "tabPage1");
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // data2GroupUserControl1
      // 
      this.data2GroupUserControl1.InternalNumber = 0;
      resources.ApplyResources(this.data2GroupUserControl1, "data2GroupUserControl1");
      this.data2GroupUserControl1.Name = "data2GroupUserControl1";
      this.data2GroupUserControl1.ReadOnly = false;
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.data2GroupUserControl2);
      resources.ApplyResources(this.tabPage2, "tabPage2");
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // data2GroupUserControl2
      // 
      this.data2GroupUserControl2.InternalNumber = 1;
      resources.ApplyResources(this.data2GroupUserControl2, "data2GroupUserControl2");
      this.data2GroupUserControl2.Name = "data2GroupUserControl2";
      this.data2GroupUserControl2.ReadOnly = false;
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.data2GroupUserControl3);
      resources.ApplyResources(this.tabPage3, "tabPage3");
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // data2GroupUserControl3
      // 
      this.data2GroupUserControl3.InternalNumber = 2;
      resources.ApplyResources(this.data2GroupUserControl3, "data2GroupUserControl3");
      this.data2GroupUserControl3.Name = "data2GroupUserControl3";
      this.data2GroupUserControl3.ReadOnly = false;
      // 
      // Data2TabsUserControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.separatorLabel);
      this.Controls.Add(this.configGroupLabel);
      this.Name = "Data2TabsUserControl";
      this.tabControl.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage2.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
