using System.Diagnostics;
using System.Drawing;
using App.Strings;

namespace App.Views
{

    public partial class AboutDialog
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string websiteUrl = StringTable.okv();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mailAddress = StringTable.okw();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mailSubject = StringTable.okx();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mailBody = StringTable.oky();

        public Image Logo
        {
            get { return logoPictureBox.Image; }
            internal set { logoPictureBox.Image = value; }
        }

        public string SupportNote
        {
            get { return supportNoteLabel.Text; }
            internal set { supportNoteLabel.Text = value; }
        }

        public string WebsiteText
        {
            get { return websiteLinkLabel.Text; }
            internal set { websiteLinkLabel.Text = value; }
        }

        public string WebsiteUrl
        {
            get { return websiteUrl; }
            internal set { websiteUrl = value; }
        }

        public string EmailText
        {
            get { return emailLinkLabel.Text; }
            internal set { emailLinkLabel.Text = value; }
        }

        public string MailAddress
        {
            get { return mailAddress; }
            internal set { mailAddress = value; }
        }

        public string MailSubject
        {
            get { return mailSubject; }
            internal set { mailSubject = value; }
        }

        public string MailBody
        {
            get { return mailBody; }
            internal set { mailBody = value; }
        }
    }
}
