using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Edits one configuration message as a list of its parameters, one text box each, and
    /// builds the message back with the same type, code and number.
    /// </summary>
    public class ParamsGroupUserControl : UserControl, IConfigControl
    {
        private readonly ConfigMessageType _type;
        private readonly string _code;
        private readonly string _helpKeyword;
        private readonly List<TextBox> _boxes = new List<TextBox>();
        private readonly TableLayoutPanel _table = new TableLayoutPanel();
        private int _number = -1;
        private bool _changed;
        private bool _initializing;

        public ParamsGroupUserControl(ConfigMessageType type, string code, string helpKeyword, params string[] parameterNames)
        {
            _type = type;
            _code = code;
            _helpKeyword = helpKeyword;
            _table.ColumnCount = 2;
            _table.AutoSize = true;
            _table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoScroll = true;
            Controls.Add(_table);
            foreach (string name in parameterNames)
            {
                AddBox(name);
            }
        }

        /// <summary>
        /// The message number, -1 for a message without one.
        /// </summary>
        public int MessageNumber
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Text of the parameter at the index, or null when there is no such parameter.
        /// </summary>
        protected string GetValue(int index)
        {
            return index < _boxes.Count ? _boxes[index].Text : null;
        }

        protected virtual void OnValueChanged(int index)
        {
        }

        private void AddBox(string name)
        {
            int index = _boxes.Count;
            Label label = new Label();
            label.AutoSize = true;
            label.Text = name;
            label.Anchor = AnchorStyles.Left;
            TextBox box = new TextBox();
            box.Width = 200;
            box.TextChanged += delegate
                                   {
                                       if (!_initializing)
                                       {
                                           _changed = true;
                                           OnValueChanged(index);
                                       }
                                   };
            _table.Controls.Add(label, 0, index);
            _table.Controls.Add(box, 1, index);
            _boxes.Add(box);
        }

        #region IConfigControl Members

        /// <summary>
        /// A null message leaves the boxes as they are. A message with more parameters than
        /// boxes gets a box for each extra one.
        /// </summary>
        public void Initialize(ConfigMessage configMessage)
        {
            if (configMessage == null)
                return;

            _number = configMessage.Number;
            while (_boxes.Count < configMessage.Parameters.Count)
            {
                AddBox(string.Format("Parameter {0}", _boxes.Count + 1));
            }

            _initializing = true;
            for (int i = 0; i < _boxes.Count; i++)
            {
                _boxes[i].Text = i < configMessage.Parameters.Count ? configMessage.Parameters[i].Value : string.Empty;
            }
            _initializing = false;

            for (int i = 0; i < _boxes.Count; i++)
            {
                OnValueChanged(i);
            }

            // As in the other groups: a copy of the active profile counts as changed.
            if (configMessage.ActiveConfigCopy)
                _changed = true;
            else
                _changed = configMessage.Changed;
        }

        public ConfigMessage GetMessage()
        {
            object[] values = new object[_boxes.Count];
            for (int i = 0; i < _boxes.Count; i++)
            {
                values[i] = _boxes[i].Text;
            }

            ConfigMessage message = _number == -1
                                        ? ConfigMessageBuilder.Create(_type, _code, values)
                                        : ConfigMessageBuilder.Create(_number, _type, _code, values);
            message.Changed = _changed;
            return message;
        }

        public void ClearChanges()
        {
            _changed = false;
        }

        public bool ReadOnly
        {
            get { return !_table.Enabled; }
            set { _table.Enabled = !value; }
        }

        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get { return _helpKeyword; }
        }

        #endregion
    }
}
