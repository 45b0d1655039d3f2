namespace ContactsMenu
{
    partial class PanelContacts
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelContacts));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCustomize = new System.Windows.Forms.ToolStripDropDownButton();
            this.numberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lastNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iMEIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportOnlySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridContacts = new System.Windows.Forms.DataGridView();
            this.ColumnNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnIMEI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.emergencyBriefsTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxIMEI = new System.Windows.Forms.TextBox();
            this.textBoxLastName = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.labelIMEI = new System.Windows.Forms.Label();
            this.labelLastName = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.collapsibleSplitter1 = new NJFLib.Controls.CollapsibleSplitter();
            this.toolStripMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContacts)).BeginInit();
            this.panelInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            resources.ApplyResources(this.toolStripMenu, "toolStripMenu");
            this.toolStripMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonEdit,
            this.toolStripButtonDelete,
            this.toolStripSeparator1,
            this.toolStripTextBoxSearch,
            this.toolStripButtonSearch,
            this.toolStripSeparator2,
            this.toolStripButtonCustomize,
            this.toolStripButton1,
            this.toolStripDropDownButton1});
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripButtonNew
            // 
            resources.ApplyResources(this.toolStripButtonNew, "toolStripButtonNew");
            this.toolStripButtonNew.Image = global::ContactsMenu.Properties.Resources.newuser;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
            // 
            // toolStripButtonEdit
            // 
            resources.ApplyResources(this.toolStripButtonEdit, "toolStripButtonEdit");
            this.toolStripButtonEdit.Image = global::ContactsMenu.Properties.Resources.edit1;
            this.toolStripButtonEdit.Name = "toolStripButtonEdit";
            this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
            // 
            // toolStripButtonDelete
            // 
            resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
            this.toolStripButtonDelete.Image = global::ContactsMenu.Properties.Resources.delete2;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripTextBoxSearch
            // 
            resources.ApplyResources(this.toolStripTextBoxSearch, "toolStripTextBoxSearch");
            this.toolStripTextBoxSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBoxSearch.Name = "toolStripTextBoxSearch";
            this.toolStripTextBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxSearch_KeyPress);
            // 
            // toolStripButtonSearch
            // 
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.Image = global::ContactsMenu.Properties.Resources.search;
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripButtonSearch_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripButtonCustomize
            // 
            resources.ApplyResources(this.toolStripButtonCustomize, "toolStripButtonCustomize");
            this.toolStripButtonCustomize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonCustomize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCustomize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.numberToolStripMenuItem,
            this.nameToolStripMenuItem,
            this.lastNameToolStripMenuItem,
            this.iMEIToolStripMenuItem});
            this.toolStripButtonCustomize.Name = "toolStripButtonCustomize";
            this.toolStripButtonCustomize.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripButtonCustomize_DropDownItemClicked);
            // 
            // numberToolStripMenuItem
            // 
            resources.ApplyResources(this.numberToolStripMenuItem, "numberToolStripMenuItem");
            this.numberToolStripMenuItem.Checked = true;
            this.numberToolStripMenuItem.CheckOnClick = true;
            this.numberToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.numberToolStripMenuItem.Name = "numberToolStripMenuItem";
            this.numberToolStripMenuItem.Tag = "ColumnNumber";
            // 
            // nameToolStripMenuItem
            // 
            resources.ApplyResources(this.nameToolStripMenuItem, "nameToolStripMenuItem");
            this.nameToolStripMenuItem.Checked = true;
            this.nameToolStripMenuItem.CheckOnClick = true;
            this.nameToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Tag = "ColumnName";
            // 
            // lastNameToolStripMenuItem
            // 
            resources.ApplyResources(this.lastNameToolStripMenuItem, "lastNameToolStripMenuItem");
            this.lastNameToolStripMenuItem.Checked = true;
            this.lastNameToolStripMenuItem.CheckOnClick = true;
            this.lastNameToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lastNameToolStripMenuItem.Name = "lastNameToolStripMenuItem";
            this.lastNameToolStripMenuItem.Tag = "ColumnLastName";
            // 
            // iMEIToolStripMenuItem
            // 
            resources.ApplyResources(this.iMEIToolStripMenuItem, "iMEIToolStripMenuItem");
            this.iMEIToolStripMenuItem.Checked = true;
            this.iMEIToolStripMenuItem.CheckOnClick = true;
            this.iMEIToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.iMEIToolStripMenuItem.Name = "iMEIToolStripMenuItem";
            this.iMEIToolStripMenuItem.Tag = "ColumnIMEI";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Image = global::ContactsMenu.Properties.Resources.impo;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripDropDownButton1
            // 
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.exportOnlySelectedToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::ContactsMenu.Properties.Resources.export;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // exportToolStripMenuItem
            // 
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // exportOnlySelectedToolStripMenuItem
            // 
            resources.ApplyResources(this.exportOnlySelectedToolStripMenuItem, "exportOnlySelectedToolStripMenuItem");
            this.exportOnlySelectedToolStripMenuItem.Name = "exportOnlySelectedToolStripMenuItem";
            this.exportOnlySelectedToolStripMenuItem.Click += new System.EventHandler(this.exportOnlySelectedToolStripMenuItem_Click);
            // 
            // dataGridContacts
            // 
            resources.ApplyResources(this.dataGridContacts, "dataGridContacts");
            this.dataGridContacts.AllowUserToAddRows = false;
            this.dataGridContacts.AllowUserToDeleteRows = false;
            this.dataGridContacts.AllowUserToResizeRows = false;
            this.dataGridContacts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridContacts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNumber,
            this.ColumnName,
            this.ColumnLastName,
            this.ColumnIMEI});
            this.dataGridContacts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridContacts.GridColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridContacts.Name = "dataGridContacts";
            this.dataGridContacts.ReadOnly = true;
            this.dataGridContacts.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridContacts.RowHeadersVisible = false;
            this.dataGridContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridContacts.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridContacts_CellMouseDoubleClick);
            this.dataGridContacts.SelectionChanged += new System.EventHandler(this.dataGridContacts_SelectionChanged);
            // 
            // ColumnNumber
            // 
            this.ColumnNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnNumber.DataPropertyName = "Phone";
            resources.ApplyResources(this.ColumnNumber, "ColumnNumber");
            this.ColumnNumber.Name = "ColumnNumber";
            this.ColumnNumber.ReadOnly = true;
            // 
            // ColumnName
            // 
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.DataPropertyName = "Name";
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnLastName
            // 
            this.ColumnLastName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnLastName.DataPropertyName = "LastName";
            resources.ApplyResources(this.ColumnLastName, "ColumnLastName");
            this.ColumnLastName.Name = "ColumnLastName";
            this.ColumnLastName.ReadOnly = true;
            // 
            // ColumnIMEI
            // 
            this.ColumnIMEI.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnIMEI.DataPropertyName = "IMEI";
            resources.ApplyResources(this.ColumnIMEI, "ColumnIMEI");
            this.ColumnIMEI.Name = "ColumnIMEI";
            this.ColumnIMEI.ReadOnly = true;
            // 
            // panelInfo
            // 
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.panelInfo.Controls.Add(this.emergencyBriefsTextBox);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.textBoxIMEI);
            this.panelInfo.Controls.Add(this.textBoxLastName);
            this.panelInfo.Controls.Add(this.textBoxName);
            this.panelInfo.Controls.Add(this.textBoxNumber);
            this.panelInfo.Controls.Add(this.labelIMEI);
            this.panelInfo.Controls.Add(this.labelLastName);
            this.panelInfo.Controls.Add(this.labelName);
            this.panelInfo.Controls.Add(this.labelNumber);
            this.panelInfo.Name = "panelInfo";
            // 
            // emergencyBriefsTextBox
            // 
            resources.ApplyResources(this.emergencyBriefsTextBox, "emergencyBriefsTextBox");
            this.emergencyBriefsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.emergencyBriefsTextBox.Name = "emergencyBriefsTextBox";
            this.emergencyBriefsTextBox.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxIMEI
            // 
            resources.ApplyResources(this.textBoxIMEI, "textBoxIMEI");
            this.textBoxIMEI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxIMEI.Name = "textBoxIMEI";
            this.textBoxIMEI.ReadOnly = true;
            // 
            // textBoxLastName
            // 
            resources.ApplyResources(this.textBoxLastName, "textBoxLastName");
            this.textBoxLastName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxLastName.Name = "textBoxLastName";
            this.textBoxLastName.ReadOnly = true;
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            // 
            // textBoxNumber
            // 
            resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
            this.textBoxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;
            // 
            // labelIMEI
            // 
            resources.ApplyResources(this.labelIMEI, "labelIMEI");
            this.labelIMEI.Name = "labelIMEI";
            // 
            // labelLastName
            // 
            resources.ApplyResources(this.labelLastName, "labelLastName");
            this.labelLastName.Name = "labelLastName";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // collapsibleSplitter1
            // 
            resources.ApplyResources(this.collapsibleSplitter1, "collapsibleSplitter1");
            this.collapsibleSplitter1.AnimationDelay = 20;
            this.collapsibleSplitter1.AnimationStep = 20;
            this.collapsibleSplitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter1.ControlToHide = this.panelInfo;
            this.collapsibleSplitter1.ExpandParentForm = false;
            this.collapsibleSplitter1.Name = "collapsibleSplitter1";
            this.collapsibleSplitter1.TabStop = false;
            this.collapsibleSplitter1.UseAnimations = false;
            this.collapsibleSplitter1.VisualStyle = NJFLib.Controls.VisualStyles.Mozilla;
            // 
            // PanelContacts
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridContacts);
            this.Controls.Add(this.collapsibleSplitter1);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "PanelContacts";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PanelContacts_KeyDown);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridContacts)).EndInit();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearch;
        private System.Windows.Forms.DataGridView dataGridContacts;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSearch;
        private System.Windows.Forms.Panel panelInfo;
        private NJFLib.Controls.CollapsibleSplitter collapsibleSplitter1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonCustomize;
        private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lastNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem numberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iMEIToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
        private System.Windows.Forms.TextBox textBoxIMEI;
        private System.Windows.Forms.Label labelIMEI;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.TextBox textBoxLastName;
        private System.Windows.Forms.Label labelLastName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem exportOnlySelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.TextBox emergencyBriefsTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnIMEI;
    }
}
