// Stand-in for Microsoft.WindowsCE.Forms, the phone's soft keyboard and hardware keys. There is no
// soft keyboard or hardware key here: these classes only hold what the program sets.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public InputPanel()
        {
        }

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Whether the soft keyboard is shown.</summary>
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (this.enabled == value)
                    return;
                this.enabled = value;
                if (this.EnabledChanged != null)
                    this.EnabledChanged(this, EventArgs.Empty);
            }
        }
    }

    public class HardwareButton : Component
    {
    }
}
