/*
 * Serves as the base for pages hosted by MainForm2. ShowPage sets Owner and puts PageTitle into
 * the header. OnRefresh mirrors the protected modified flag onto the owner's save link, and
 * InvokeSetup lets the form run OnSetup on every page before saving.
 */
using App.Editor;

namespace App.Shell
{
    public class SettingsPage : PageControl
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private MainForm2 owner;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string
            pageTitle;

        /// <summary>
        /// OnSaveClick calls this on every registered page just before SaveSettings; subclasses
        /// override OnSetup to run work at that point.
        /// </summary>
        internal void InvokeSetup()
        {
            OnSetup();
        }

        protected virtual void OnSetup()
        {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected internal MainForm2 Owner
        {
            get => owner;
            internal set => owner = value;
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected bool IsModified
        {
            get => modified;
            set => modified = value;
        }

        [System.ComponentModel.Category("Norvane System properties")]
        [System.ComponentModel.Description("Page title for headline")]
        public string PageTitle
        {
            get => pageTitle;
            set => pageTitle = value;
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override System.Drawing.Size DefaultSize
        {
            // The width matches pageHost's designed width of 568.
            get => new System.Drawing.Size(568, 486);
        }


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool
            modified = false;

        public SettingsPage()
        {
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            // Owner stays null until ShowPage hosts the page, so refreshes before then change
            // nothing.
            if (Owner != null)
            {
                Owner.LogoutLinkVisible = IsModified;
            }
        }
    }
}
