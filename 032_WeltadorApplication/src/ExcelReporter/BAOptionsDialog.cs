/*
 * Builds an options dialog from three option pages, each registered under a string id that keys
 * both the page and its OptionTabControl. InvokeTabs is the single switch: it makes one page
 * visible, colours its tab and records the id for SelectedTab. OK saves all three pages, whichever
 * were viewed, and closes with DialogResult.OK, while Cancel closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Application.ExcelReporter
{
    /// <summary>
    /// The options dialog of the ribbon: one OptionTabControl button per option page on the left,
    /// the chosen page on the right. OK saves every page, Cancel leaves the templates as they are.
    /// </summary>
    public class BAOptionsDialog : Form
    {
        /// <summary>
        /// These ids are shared by AddPage, InvokeTabs and SelectedTab; a page can be shown only
        /// through the id it was added under.
        /// </summary>
        internal const string DebugOptionsId = "DebugOptions";
        internal const string WritebackOptionsId = "WritebackOptions";
        internal const string SavePublishOptionsId = "SavePublishOptions";

        private string selected;
        private readonly Dictionary<string, Control> pages = new Dictionary<string, Control>();
        private readonly Dictionary<string, OptionTabControl> tabs = new Dictionary<string, OptionTabControl>();
        private readonly FlowLayoutPanel panelTabs = new FlowLayoutPanel();
        private readonly Panel panelPage = new Panel();
        private readonly Button buttonOk = new Button();
        private readonly Button buttonCancel = new Button();
        private readonly BADebugOptions debugOptions = new BADebugOptions();
        private readonly BAWritebackOptions writebackOptions = new BAWritebackOptions();
        private readonly SavePublishOptions savePublishOptions = new SavePublishOptions();

        public BAOptionsDialog(string senderName)
        {
            Text = "Options";
            Size = new Size(560, 380);
            StartPosition = FormStartPosition.CenterParent;
            panelTabs.Dock = DockStyle.Left;
            panelTabs.Width = 150;
            panelTabs.FlowDirection = FlowDirection.TopDown;
            panelPage.Dock = DockStyle.Fill;
            // Right-to-left flow puts the first button added at the right edge, so Cancel sits on
            // the right and OK to its left.
            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonOk.Text = "OK";
            buttonOk.Click += buttonOk_Click;
            panelButtons.Controls.Add(buttonCancel);
            panelButtons.Controls.Add(buttonOk);
            // The Fill panel is added first so that the left tab column and the bottom button bar
            // are laid out before it, leaving it only the remaining space.
            Controls.Add(panelPage);
            Controls.Add(panelTabs);
            Controls.Add(panelButtons);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            AddPage(SavePublishOptionsId, "Save and Publish", savePublishOptions);
            AddPage(WritebackOptionsId, "Writeback", writebackOptions);
            AddPage(DebugOptionsId, "Debug", debugOptions);
            // Opening from a sender named buttonReportOptions starts on Save and Publish; any
            // other sender name, null included, starts on Debug.
            InvokeTabs(senderName == "buttonReportOptions" ? SavePublishOptionsId : DebugOptionsId);
        }

        private void AddPage(string id, string text, Control page)
        {
            var tab = new OptionTabControl(this, id, text);
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            // Both dictionaries use the same id, which lets InvokeTabs find each page's tab while
            // it walks the pages.
            pages[id] = page;
            tabs[id] = tab;
            panelTabs.Controls.Add(tab);
            panelPage.Controls.Add(page);
        }

        /// <summary>Shows the page of the given id and marks its tab.</summary>
        public void InvokeTabs(string controlId)
        {
            // An unknown id changes nothing, so the current page and SelectedTab stay as they
            // were.
            if (!pages.ContainsKey(controlId))
                return;
            selected = controlId;
            foreach (var pair in pages)
            {
                pair.Value.Visible = pair.Key == controlId;
                if (pair.Key == controlId) tabs[pair.Key].SetColor(); else tabs[pair.Key].ResetColor();
            }
        }

        /// <summary>The page now shown.</summary>
        public string SelectedTab
        {
            get { return selected; }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // If one SaveData throws, the pages after it are not saved and the dialog stays open.
            debugOptions.SaveData();
            writebackOptions.SaveData();
            savePublishOptions.SaveData();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
