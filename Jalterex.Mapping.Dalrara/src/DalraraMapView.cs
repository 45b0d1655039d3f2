/*
 * Hosts an ActiveX map control and watches its window messages before passing them on. A
 * left-button press records whether Shift and Control were held. Double-clicks and wheel turns are
 * decoded from the raw message parameters into MouseEventArgs and raised through this class's own
 * MouseDoubleClick and MouseWheel events. Every message still reaches the base WndProc, so the
 * wrapped control keeps its own handling. ShiftIsHold and ControlIsHold report the modifier state
 * from the latest press, double-click or wheel message.
 */
using System.Drawing.Drawing2D;
using AxEvriDex;
using Jalterex.Mapping.Dalrara.Properties;
using System;
using Jalterex.Mapping.DalraraVersionProxy;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Jalterex.Mapping.Dalrara
{
    public enum DalraraMapTool
    {
        /// <summary>
        /// No Map Tool Selected.
        /// </summary>
        None,

        /// <summary>
        /// Zoom by rectangle.
        /// </summary>
        ZoomByRect,

        /// <summary>
        /// Zoom in by rectangle.
        /// </summary>
        ZoomIn,

        /// <summary>
        /// Zoom out by rectangle.
        /// </summary>
        ZoomOut,

        /// <summary>
        /// Pan.
        /// </summary>
        Pan,

        /// <summary>
        /// Change center.
        /// </summary>
        ChangeCenter
    }
    
    /// <summary>
    /// Signature for handlers that receive the name of the newly selected map.
    /// </summary>
    public delegate void SelectedMapChangedHandler(object sender, SelectedMapChangedEventArgs e);

    public class DalraraMapView : AxDalraraMapView
    {               
        /// <summary>
        /// Win32 message identifiers that WndProc recognises.
        /// </summary>
        const int WM_LBUTTONDOWN = 0x0201;
        const int WM_LBUTTONUP = 0x0202;
        const int WM_LBUTTONDBLCLK = 0x0203;
        const int WM_MOUSEWHEEL = 0x20a;

        /// <summary>
        /// Bit flags of the key-state word carried in the WParam of mouse messages.
        /// </summary>
        const int MK_LBUTTON = 0x0001;
        const int MK_RBUTTON = 0x0002;
        const int MK_SHIFT = 0x0004;
        const int MK_CONTROL = 0x0008;
        const int MK_MBUTTON = 0x0010;
        const int MK_XBUTTON1 = 0x0020;
        const int MK_XBUTTON2 = 0x0040;

        /// <summary>
        /// Backing delegates for the public events; the custom add and remove accessors route
        /// subscriptions here.
        /// </summary>
        private event EventHandler<MouseEventArgs> mouseDoubleClick;
        private event EventHandler<MouseEventArgs> mouseWheel;

        /// <summary>
        /// Updated on left-button-down and again inside createMouseEventArgs.
        /// </summary>
        private bool shiftIsHold = false;
        private bool controlIsHold = false;

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Releases the components container only on explicit disposal, then always defers to the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }     

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #region Public Methods
        public DalraraMapView()
        {
            InitializeComponent();
        }

        public event EventHandler<MouseEventArgs> MouseDoubleClick
        {
            add
            {
                mouseDoubleClick += value;
            }
            remove
            {
                mouseDoubleClick -= value;
            }
        }

        public event EventHandler<MouseEventArgs> MouseWheel
        {
            add
            {
                mouseWheel += value;
            }
            remove
            {
                mouseWheel -= value;
            }
        }
        
        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        protected virtual void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (mouseDoubleClick != null)
            {
                mouseDoubleClick(this, e);
            }
        }

        protected virtual void OnMouseWheel(MouseEventArgs e)
        {
            if (mouseWheel != null)
            {
                mouseWheel(this, e);
            }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {          
            // The switch only observes messages and never consumes them.
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN:
                    {
                        // WParam holds the key state; for example, 0x0005 sets LBUTTON and SHIFT,
                        // so shiftIsHold becomes true and controlIsHold false.
                        int downKeys = (int)m.WParam;
                        shiftIsHold = (downKeys & MK_SHIFT) == MK_SHIFT;
                        controlIsHold = (downKeys & MK_CONTROL) == MK_CONTROL;
                    }
                    break;

                // Recognised but given no action here; it falls through to the base handler.
                case WM_LBUTTONUP:
                    break;

                case WM_LBUTTONDBLCLK:
                    OnMouseDoubleClick(createMouseEventArgs(m));
                    break;

                case WM_MOUSEWHEEL:
                    OnMouseWheel(createMouseEventArgs(m));
                    break;

            }
            // Runs for every message, so the wrapped control still does its own processing after
            // the events fire.
            base.WndProc(ref m);
        }

        private MouseEventArgs createMouseEventArgs(Message m)
        {
            // The wheel delta is the signed high word of WParam; for example, 0xFF880008 gives
            // -120 with Control held. Double-click messages have a zero high word, so their delta
            // is 0.
            int delta = unchecked((int)(long)m.WParam) >> 16;
            // Casting through long and truncating unchecked avoids the overflow that a direct
            // IntPtr-to-int cast can raise in 64-bit processes.
            int downKeys = unchecked((int)(long)m.WParam);
            MouseButtons lMouseButtons = MouseButtons.None;
            if ((downKeys & MK_LBUTTON) == MK_LBUTTON)
            {
                lMouseButtons |= MouseButtons.Left;
            }
            if ((downKeys & MK_RBUTTON) == MK_RBUTTON)
            {
                lMouseButtons |= MouseButtons.Right;
            }
            if ((downKeys & MK_MBUTTON) == MK_MBUTTON)
            {
                lMouseButtons |= MouseButtons.Middle;
            }
            if ((downKeys & MK_XBUTTON1) == MK_XBUTTON1)
            {
                lMouseButtons |= MouseButtons.XButton1;
            }
            if ((downKeys & MK_XBUTTON2) == MK_XBUTTON2)
            {
                lMouseButtons |= MouseButtons.XButton2;
            }

            // These lines overwrite the modifier flags, so wheel and double-click messages also
            // change ShiftIsHold and ControlIsHold.
            shiftIsHold = (downKeys & MK_SHIFT) == MK_SHIFT;
            controlIsHold = (downKeys & MK_CONTROL) == MK_CONTROL;

            // LParam packs x in the low word and y in the high word, both signed; wheel messages
            // carry screen coordinates and double-clicks carry client coordinates.
            int pos = unchecked((int)(long)m.LParam);
            // Shifting left and then arithmetically right sign-extends the low word; for example,
            // pos 0x0032FFF6 gives x = -10 and y = 50.
            int x = (pos << 16) >> 16;
            int y = pos >> 16;

            // The click count is always passed as 0, even for a double-click.
            return new MouseEventArgs(lMouseButtons, 0, x, y, delta);
        }
        #endregion

        /// <summary>
        /// Reflects the last message that updated it, not the live keyboard state.
        /// </summary>
        public bool ShiftIsHold
        {
            get { return shiftIsHold; }
        }

        public bool ControlIsHold
        {
            get { return controlIsHold; }
        }

    }
    }
