using System.Windows.Forms;

namespace ServiceDesktop.Controls
{
    /// <summary>
    /// The forms' text box: Texts is its text, IsPass hides the input, ReadOn makes it read-only.
    /// </summary>
    public class BasicTextBox : TextBox
    {
        public string Texts
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool IsPass
        {
            get { return UseSystemPasswordChar; }
            set { UseSystemPasswordChar = value; }
        }

        public bool ReadOn
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }
    }

    /// <summary>
    /// A BasicTextBox that offers the common mail domains once the user has typed the name part.
    /// </summary>
    public class AutoCompleteEmail : BasicTextBox
    {
        private static readonly string[] Domains = { "163.com", "126.com", "qq.com", "sina.com", "gmail.com", "sohu.com", "139.com", "yeah.net" };

        public AutoCompleteEmail()
        {
            AutoCompleteMode = AutoCompleteMode.Suggest;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            // The part before the first '@', or the whole text when there is none. For example,
            // "abc@q" gives "abc".
            string name = Text.Split('@')[0];
            // An empty name or a password box leaves the previous suggestions untouched.
            if (name.Length > 0 && !IsPass)
            {
                AutoCompleteCustomSource.Clear();
                foreach (string domain in Domains)
                    AutoCompleteCustomSource.Add(name + "@" + domain);
            }
            base.OnTextChanged(e);
        }
    }

    public class BasicCheckBox : CheckBox
    {
        public enum CheckStates
        {
            Unchecked,
            Checked,
            Indeterminate
        }

        public string Texts
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The cast maps by number, so the members must keep the order of
        /// System.Windows.Forms.CheckState.
        /// </summary>
        public new CheckStates CheckState
        {
            get { return (CheckStates)base.CheckState; }
            set { base.CheckState = (System.Windows.Forms.CheckState)value; }
        }
    }
}
