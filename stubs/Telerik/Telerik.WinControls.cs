// Stand-in for Telerik UI for WinForms (Telerik.WinControls, Telerik.WinControls.UI and
// Telerik.WinControls.Themes), which no package registry serves. It holds only the members the
// wizard's form and its designer file use, built on plain System.Windows.Forms controls; it looks
// like none of the vendor's controls and copies none of their code.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// How a wizard button shows. Hidden and Collapsed both hide the button here.
    /// </summary>
    public enum ElementVisibility
    {
        Visible,
        Hidden,
        Collapsed
    }

    /// <summary>
    /// Keeps the name of the application theme. The stand-in draws no themes, so the name is only
    /// stored.
    /// </summary>
    public static class ThemeResolutionService
    {
        public static string ApplicationThemeName { get; set; }
    }
}

namespace Telerik.WinControls.Themes
{
    /// <summary>
    /// A theme component that does nothing.
    /// </summary>
    public class Office2013LightTheme : Component
    {
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A single-line text box.
    /// </summary>
    public class RadTextBoxControl : TextBox
    {
    }

    /// <summary>
    /// The arguments of ToggleStateChanged.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A check box that also raises ToggleStateChanged whenever it is checked or cleared.
    /// </summary>
    public class RadCheckBox : CheckBox
    {
        public event EventHandler<StateChangedEventArgs> ToggleStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (this.ToggleStateChanged != null)
            {
                this.ToggleStateChanged(this, new StateChangedEventArgs());
            }
        }
    }

    /// <summary>
    /// A radio button with a CheckState (Checked or Unchecked) that raises ToggleStateChanged
    /// whenever it is checked or cleared. Buttons on the same parent form one group.
    /// </summary>
    public class RadRadioButton : RadioButton
    {
        public event EventHandler<StateChangedEventArgs> ToggleStateChanged;

        public CheckState CheckState
        {
            get { return this.Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { this.Checked = value == CheckState.Checked; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (this.ToggleStateChanged != null)
            {
                this.ToggleStateChanged(this, new StateChangedEventArgs());
            }
        }
    }

    /// <summary>
    /// A panel that scrolls its content.
    /// </summary>
    public class RadScrollablePanel : Panel
    {
        public RadScrollablePanel()
        {
            this.AutoScroll = true;
        }
    }

    /// <summary>
    /// Carries a control into the wizard's header.
    /// </summary>
    public class RadHostItem
    {
        public RadHostItem(Control hostedControl)
        {
            this.HostedControl = hostedControl;
        }

        public Control HostedControl { get; private set; }
    }

    /// <summary>
    /// A list entry. ToString gives its text, so a plain ComboBox shows it.
    /// </summary>
    public class RadListDataItem
    {
        private readonly string text;

        public RadListDataItem(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// The arguments of the wizard's Next and Previous events. Setting Cancel keeps the wizard
    /// from moving on its own.
    /// </summary>
    public class WizardCancelEventArgs : CancelEventArgs
    {
    }

    /// <summary>
    /// One page of a RadWizard: a panel that holds the page's controls. The wizard shows Title
    /// above it.
    /// </summary>
    public class WizardPage : Panel
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// The first page of a wizard.
    /// </summary>
    public class WizardWelcomePage : WizardPage
    {
    }

    /// <summary>
    /// The last page of a wizard.
    /// </summary>
    public class WizardCompletionPage : WizardPage
    {
    }

    /// <summary>
    /// One of the wizard's Back, Next, Cancel and Help buttons.
    /// </summary>
    public class WizardButton
    {
        private readonly Button button;
        private string text;
        private string textInstead;
        private ElementVisibility visibility;

        internal WizardButton(Button button, string text)
        {
            this.button = button;
            this.Text = text;
        }

        public event EventHandler Click
        {
            add { this.button.Click += value; }
            remove { this.button.Click -= value; }
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
                this.button.Text = this.textInstead ?? value;
            }
        }

        public ElementVisibility Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                this.visibility = value;
                this.button.Visible = value == ElementVisibility.Visible;
            }
        }

        /// <summary>
        /// Shows another text on the button, or Text again for null, without changing Text (the
        /// Next button reads Finish on the last page).
        /// </summary>
        internal void ShowInstead(string shown)
        {
            this.textInstead = shown;
            this.button.Text = shown ?? this.text;
        }
    }

    /// <summary>
    /// The header area above the wizard's pages. Controls added to Children are placed in it.
    /// </summary>
    public class WizardPageHeader
    {
        private readonly Panel panel;

        internal WizardPageHeader(Panel panel)
        {
            this.panel = panel;
            this.Children = new HeaderChildren(panel);
        }

        public Size Size
        {
            get { return this.panel.Size; }
        }

        public HeaderChildren Children { get; private set; }
    }

    /// <summary>
    /// The items in a wizard's header area.
    /// </summary>
    public class HeaderChildren
    {
        private readonly Panel panel;

        internal HeaderChildren(Panel panel)
        {
            this.panel = panel;
        }

        public void Add(RadHostItem item)
        {
            this.panel.Controls.Add(item.HostedControl);
        }

        public void Clear()
        {
            this.panel.Controls.Clear();
        }
    }

    /// <summary>
    /// The pages of a wizard in order. A page added here is placed in the wizard, hidden until it
    /// is selected.
    /// </summary>
    public class WizardPageCollection : Collection<WizardPage>
    {
        private readonly Control pageArea;

        internal WizardPageCollection(Control pageArea)
        {
            this.pageArea = pageArea;
        }

        protected override void InsertItem(int index, WizardPage page)
        {
            base.InsertItem(index, page);
            page.Visible = false;
            page.Dock = DockStyle.Fill;
            this.pageArea.Controls.Add(page);
        }
    }

    /// <summary>
    /// A wizard that shows one page at a time between a header area (with the page's title
    /// below it) and a strip with the Help, Back, Next and Cancel buttons.
    /// Next raises Next and then, unless a handler set Cancel or selected another page, moves to
    /// the following page in Pages. Back does the same with Previous and the page before. On the
    /// last page the Next button reads "Finish" and raises Finish. Cancel raises Cancel.
    /// </summary>
    public class RadWizard : UserControl
    {
        private const string FinishText = "Finish";

        private readonly Panel pageArea;
        private readonly Label titleLabel;
        private WizardPage selectedPage;

        public RadWizard()
        {
            Panel headerPanel = new Panel();
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Height = 60;
            headerPanel.BackColor = Color.White;

            this.titleLabel = new Label();
            this.titleLabel.Dock = DockStyle.Top;
            this.titleLabel.Height = 30;
            this.titleLabel.Padding = new Padding(12, 0, 0, 0);
            this.titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.titleLabel.Font = new Font(this.Font.FontFamily, 10F, FontStyle.Bold);

            FlowLayoutPanel buttonStrip = new FlowLayoutPanel();
            buttonStrip.Dock = DockStyle.Bottom;
            buttonStrip.Height = 44;
            buttonStrip.Padding = new Padding(6, 8, 6, 6);
            buttonStrip.FlowDirection = FlowDirection.RightToLeft;

            this.pageArea = new Panel();
            this.pageArea.Dock = DockStyle.Fill;

            this.CancelButton = new WizardButton(this.AddButton(buttonStrip, this.OnCancelClick), "Cancel");
            this.NextButton = new WizardButton(this.AddButton(buttonStrip, this.OnNextClick), "Next");
            this.BackButton = new WizardButton(this.AddButton(buttonStrip, this.OnBackClick), "Back");
            this.HelpButton = new WizardButton(this.AddButton(buttonStrip, null), "Help");

            // Docking works from the last control added to the first: the header goes on top,
            // the buttons at the bottom, the title under the header, and the pages fill the rest.
            this.Controls.Add(this.pageArea);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(buttonStrip);
            this.Controls.Add(headerPanel);

            this.PageHeaderElement = new WizardPageHeader(headerPanel);
            this.Pages = new WizardPageCollection(this.pageArea);
        }

        public event EventHandler<WizardCancelEventArgs> Next;

        public event EventHandler<WizardCancelEventArgs> Previous;

        public event EventHandler Finish;

        public event EventHandler Cancel;

        public WizardPageCollection Pages { get; private set; }

        public WizardPageHeader PageHeaderElement { get; private set; }

        public WizardButton BackButton { get; private set; }

        public WizardButton NextButton { get; private set; }

        public WizardButton CancelButton { get; private set; }

        public WizardButton HelpButton { get; private set; }

        /// <summary>
        /// The page on show. Setting it shows that page, also from inside a Next or Previous
        /// handler.
        /// </summary>
        public WizardPage SelectedPage
        {
            get
            {
                return this.selectedPage;
            }
            set
            {
                this.selectedPage = value;
                foreach (WizardPage page in this.Pages)
                {
                    page.Visible = page == value;
                }
                this.titleLabel.Text = value == null ? string.Empty : value.Title;
                this.NextButton.ShowInstead(this.IsLastPage() ? FinishText : null);
            }
        }

        /// <summary>
        /// Makes the window of every page and of every control on it as soon as the wizard's own
        /// windows exist, on the UI thread, so that a control on a page not yet shown can be given
        /// to Invoke from another thread (Mono runs Invoke on the calling thread for a control
        /// without a window).
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (WizardPage page in this.Pages)
            {
                CreateHandles(page);
            }
        }

        private static void CreateHandles(Control control)
        {
            IntPtr handle = control.Handle;
            foreach (Control child in control.Controls)
            {
                CreateHandles(child);
            }
        }

        private Button AddButton(FlowLayoutPanel strip, EventHandler onClick)
        {
            Button button = new Button();
            button.Size = new Size(86, 26);
            if (onClick != null)
            {
                button.Click += onClick;
            }
            strip.Controls.Add(button);
            return button;
        }

        private bool IsLastPage()
        {
            return this.Pages.Count > 0 && this.selectedPage == this.Pages[this.Pages.Count - 1];
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            if (this.IsLastPage())
            {
                if (this.Finish != null)
                {
                    this.Finish(this, EventArgs.Empty);
                }
                return;
            }
            this.GoBy(this.Next, 1);
        }

        private void OnBackClick(object sender, EventArgs e)
        {
            this.GoBy(this.Previous, -1);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            if (this.Cancel != null)
            {
                this.Cancel(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises the event, then moves by step pages in Pages order, unless a handler set Cancel
        /// or selected a page itself.
        /// </summary>
        private void GoBy(EventHandler<WizardCancelEventArgs> handler, int step)
        {
            WizardPage page = this.selectedPage;
            WizardCancelEventArgs args = new WizardCancelEventArgs();
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.Cancel || this.selectedPage != page)
            {
                return;
            }
            int index = this.Pages.IndexOf(page) + step;
            if (index >= 0 && index < this.Pages.Count)
            {
                this.SelectedPage = this.Pages[index];
            }
        }
    }
}
